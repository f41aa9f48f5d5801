// Stand-in for Microsoft.mshtml, the HTML document of the page that the IDE's designer shows.
// The designers load it by name and call it through reflection; this is a small DOM of its own:
// a new document holds html, head and body, and tag and attribute names match in any case.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace mshtml
{
	public interface IHTMLElement
	{
		object document { get; }
		IHTMLElement parentElement { get; }
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
		object getAttribute(string strAttributeName, int lFlags);
		bool removeAttribute(string strAttributeName, int lFlags);
	}

	public interface IHTMLElement2
	{
		IHTMLElement insertAdjacentElement(string where, IHTMLElement insertedElement);
	}

	public interface DispHTMLScriptElement
	{
		string language { get; set; }
		string text { get; set; }
		string type { get; set; }
	}

	public interface DispHTMLHeadElement
	{
		IHTMLElement appendChild(IHTMLElement newChild);
	}

	public interface IHTMLElementCollection
	{
		int length { get; }
		object item(object name, object index);
	}

	public interface IHTMLDocument2
	{
		IHTMLElement createElement(string eTag);
	}

	public interface DispHTMLDocument
	{
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public class HTMLDocument : DispHTMLDocument, IHTMLDocument2
	{
		private HTMLElement root;

		public HTMLDocument()
		{
			this.root = new HTMLElement(this, "html");
			this.root.appendChild(new HTMLElement(this, "head"));
			this.root.appendChild(new HTMLElement(this, "body"));
		}

		public HTMLElement documentElement
		{
			get { return this.root; }
		}

		/// <summary>
		/// The elements of the given tag, in document order.
		/// </summary>
		public IHTMLElementCollection getElementsByTagName(string v)
		{
			HTMLElementCollection found = new HTMLElementCollection();
			this.root.Collect(v, found.Elements);
			return found;
		}

		/// <summary>
		/// A new element of this document, not yet placed in it.
		/// </summary>
		public IHTMLElement createElement(string eTag)
		{
			return new HTMLElement(this, eTag);
		}
	}

	public class HTMLElementCollection : IHTMLElementCollection
	{
		internal ArrayList Elements = new ArrayList();

		public int length
		{
			get { return this.Elements.Count; }
		}

		/// <summary>
		/// The element at the position that name gives.
		/// </summary>
		public object item(object name, object index)
		{
			int i = Convert.ToInt32(name);
			return i >= 0 && i < this.Elements.Count ? this.Elements[i] : null;
		}
	}

	public class HTMLElement : IHTMLElement, IHTMLElement2, DispHTMLScriptElement, DispHTMLHeadElement
	{
		private HTMLDocument owner;
		private string tagName;
		private HTMLElement parent;
		private ArrayList children = new ArrayList();
		private ListDictionary attributes = new ListDictionary(StringComparer.OrdinalIgnoreCase);
		private string content = "";

		internal HTMLElement(HTMLDocument owner, string tagName)
		{
			this.owner = owner;
			this.tagName = tagName.ToUpperInvariant();
		}

		public object document
		{
			get { return this.owner; }
		}

		public IHTMLElement parentElement
		{
			get { return this.parent; }
		}

		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
		{
			this.attributes[strAttributeName] = AttributeValue;
		}

		public object getAttribute(string strAttributeName, int lFlags)
		{
			return this.attributes[strAttributeName];
		}

		public bool removeAttribute(string strAttributeName, int lFlags)
		{
			bool present = this.attributes.Contains(strAttributeName);
			this.attributes.Remove(strAttributeName);
			return present;
		}

		public string language
		{
			get { return this.getAttribute("language", 0) as string; }
			set { this.setAttribute("language", value, 0); }
		}

		public string type
		{
			get { return this.getAttribute("type", 0) as string; }
			set { this.setAttribute("type", value, 0); }
		}

		public string text
		{
			get { return this.content; }
			set { this.content = value; }
		}

		public IHTMLElement appendChild(IHTMLElement newChild)
		{
			return this.Insert(this.children.Count, (HTMLElement)newChild);
		}

		/// <summary>
		/// Places the element just before this one in its parent ("beforeBegin", the one place the
		/// designers ask for); beside an element with no parent it is not placed.
		/// </summary>
		public IHTMLElement insertAdjacentElement(string where, IHTMLElement insertedElement)
		{
			if (String.Compare(where, "beforeBegin", true) != 0)
				throw new NotSupportedException(where);
			if (this.parent == null)
				return null;
			return this.parent.Insert(this.parent.children.IndexOf(this), (HTMLElement)insertedElement);
		}

		public string outerHTML
		{
			get
			{
				StringBuilder html = new StringBuilder("<" + this.tagName);
				foreach (DictionaryEntry attribute in this.attributes)
					html.Append(" " + attribute.Key + "=\"" + attribute.Value + "\"");
				html.Append(">" + this.content);
				foreach (HTMLElement child in this.children)
					html.Append(child.outerHTML);
				return html.Append("</" + this.tagName + ">").ToString();
			}
		}

		private IHTMLElement Insert(int index, HTMLElement element)
		{
			if (element.parent != null)
				element.parent.children.Remove(element);
			element.parent = this;
			this.children.Insert(Math.Min(index, this.children.Count), element);
			return element;
		}

		internal void Collect(string tagName, ArrayList found)
		{
			if (String.Compare(this.tagName, tagName, true) == 0)
				found.Add(this);
			foreach (HTMLElement child in this.children)
				child.Collect(tagName, found);
		}
	}
}
