// Stand-in for envdte, the IDE's automation model, which only the IDE itself implements: an IDE
// with one active document, whose HTML window shows a design or a source tab over the document's
// text. The designers load it by name and call it through reflection.
using System;

namespace EnvDTE
{
	public enum vsHTMLTabs
	{
		vsHTMLTabsSource,
		vsHTMLTabsDesign
	}

	public class DTE
	{
		private Document activeDocument;
		private Window activeWindow;

		public Document ActiveDocument
		{
			get { return this.activeDocument; }
			set { this.activeDocument = value; }
		}

		/// <summary>
		/// The window that was activated last.
		/// </summary>
		public Window ActiveWindow
		{
			get { return this.activeWindow; }
		}

		internal void Activate(Window window)
		{
			this.activeWindow = window;
		}
	}

	public class Document
	{
		private Window window;
		private TextSelection selection;

		/// <summary>
		/// A document of the given text, shown in an HTML window of the given IDE.
		/// </summary>
		public Document(DTE dte, string text)
		{
			this.window = new Window(dte);
			this.selection = new TextSelection(text);
		}

		public Window ActiveWindow
		{
			get { return this.window; }
		}

		public object Selection
		{
			get { return this.selection; }
		}
	}

	public class Window
	{
		private DTE dte;
		private HTMLWindow htmlWindow;

		internal Window(DTE dte)
		{
			this.dte = dte;
			this.htmlWindow = new HTMLWindow(this);
		}

		public object Object
		{
			get { return this.htmlWindow; }
		}

		public void Activate()
		{
			this.dte.Activate(this);
		}
	}

	public class HTMLWindow
	{
		private Window parent;
		private vsHTMLTabs currentTab = vsHTMLTabs.vsHTMLTabsDesign;

		internal HTMLWindow(Window parent)
		{
			this.parent = parent;
		}

		public vsHTMLTabs CurrentTab
		{
			get { return this.currentTab; }
			set { this.currentTab = value; }
		}

		public Window Parent
		{
			get { return this.parent; }
		}
	}

	/// <summary>
	/// The selection in a document's text: from the anchor to the active point, as character
	/// positions.
	/// </summary>
	public class TextSelection
	{
		private string text;
		private int anchor;
		private int active;

		internal TextSelection(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// The selected text.
		/// </summary>
		public string Text
		{
			get { return this.text.Substring(Math.Min(this.anchor, this.active), Math.Abs(this.active - this.anchor)); }
		}

		/// <summary>
		/// The line, counted from 1, of the active point.
		/// </summary>
		public int CurrentLine
		{
			get { return this.text.Substring(0, this.active).Split('\n').Length; }
		}

		/// <summary>
		/// Moves the active point to the given line and character, both counted from 1; unless
		/// extend is set, the anchor moves with it.
		/// </summary>
		public void MoveToLineAndOffset(int Line, int Offset, bool Extend)
		{
			int position = 0;
			for (int line = 1; line < Line; line++)
				position = this.text.IndexOf('\n', position) + 1;
			this.active = position + Offset - 1;
			if (!Extend)
				this.anchor = this.active;
		}

		/// <summary>
		/// Selects the next occurrence of the pattern after the selection; false when there is none.
		/// </summary>
		public bool FindText(string FindWhat, int vsFindOptionsValue)
		{
			int found = this.text.IndexOf(FindWhat, Math.Max(this.anchor, this.active), StringComparison.Ordinal);
			if (found < 0)
				return false;
			this.anchor = found;
			this.active = found + FindWhat.Length;
			return true;
		}

		/// <summary>
		/// Empties the selection at its active point.
		/// </summary>
		public void Collapse()
		{
			this.anchor = this.active;
		}
	}
}
