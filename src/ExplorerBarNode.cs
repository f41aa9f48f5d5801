/*
 * Pairs a tree node with an editor control and an optional toolbar, and exposes its children
 * through a typed wrapper so callers work with ExplorerBarNode items instead of plain tree nodes.
 */
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Tree node that links an editor control and an optional toolbar.
	/// </summary>
	public class ExplorerBarNode : TreeNode
	{
		private Control control;
		private Control toolbar = null;
		private ExplorerBarNodeWrapperCollection nodes;

		public ExplorerBarNode(string nodeName)
			: base(nodeName)
		{
		}

		public ExplorerBarNode(string nodeName, Control linkedControl, Control toolbar)
			: this(nodeName, linkedControl)
		{
			this.Toolbar = toolbar;
		}

		public ExplorerBarNode(string nodeName, Control linkedControl)
			: this(nodeName)
		{
			this.control = linkedControl;
		}

		public Control ControlToDisplay
		{
			get
			{
				return this.control;
			}
			set
			{
				this.control = value;
			}
		}

		public Control Toolbar
		{
			get
			{
				return this.toolbar;
			}
			set
			{
				this.toolbar = value;
			}
		}

		/// <summary>
		/// Hides the inherited Nodes and builds the wrapper on first read; the wrapper sits over
		/// base.Nodes itself, so changes made through either view affect the same children.
		/// </summary>
		public new ExplorerBarNodeWrapperCollection Nodes
		{
			get
			{
				if(this.nodes == null)
					this.nodes = new ExplorerBarNodeWrapperCollection(base.Nodes);

				return this.nodes;
			}
		}
	}
}
