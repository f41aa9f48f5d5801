/*
 * Gives a typed view over an existing TreeNodeCollection: each member forwards to that collection,
 * so adds, removals and counts show up in the tree at once. The convenience Add overloads build an
 * ExplorerBarNode from a name, an editor and, in one overload, a toolbar before forwarding.
 */
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Typed wrapper over a tree node collection holding ExplorerBarNode items.
	/// </summary>
	public class ExplorerBarNodeWrapperCollection
	{
		private TreeNodeCollection baseCollection;

		public ExplorerBarNodeWrapperCollection(TreeNodeCollection baseCollection)
		{
			this.baseCollection = baseCollection;
		}

		public ExplorerBarNode this[int i] 
		{
			get 
			{
				// The as cast yields null when the item at that index is a plain TreeNode rather
				// than an ExplorerBarNode.
				return this.baseCollection[i] as ExplorerBarNode;
			}

		}

		public int Add(ExplorerBarNode node)
		{ 

			// Returns the index that the underlying collection gives the new node.
			return this.baseCollection.Add(node); 
		}

		public int Add(string nodeName, System.Windows.Forms.Control editor, System.Windows.Forms.Control toolbar)
		{
			ExplorerBarNode node = new ExplorerBarNode(nodeName, editor);
			node.Toolbar = toolbar;

			return this.Add(node);
		}

		public void Insert(int index, ExplorerBarNode node)
		{ 

			this.baseCollection.Insert(index, node); 

		}

		public int Add(string nodeName, Control editor)
		{
			ExplorerBarNode node = new ExplorerBarNode(nodeName, editor);

			return this.Add(node);

		}

		public void Remove(ExplorerBarNode node) 	
		{ 

			this.baseCollection.Remove(node); 

		}

		public void RemoveAt(int i) 	
		{ 

			this.baseCollection.RemoveAt(i); 

		}

		public void Clear() 
		{ 

			this.baseCollection.Clear(); 

		}

		public int Count
		{ 

			get { return this.baseCollection.Count; } 

		}
	}
}
