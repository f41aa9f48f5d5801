/*
 * Checks the localized strings and the explorer-bar tree nodes, whose typed Nodes view sits over
 * the TreeNode's own children.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Xunit;

namespace Tests
{
	public class PartsTests
	{
		[Fact]
		public void StringsComeFromTheResource()
		{
			Assert.Equal("Enable IntelliSense", SR.GetString("EnableIntellisense"));
			Assert.Equal("About", SR.GetString("About", 1));
			Assert.Null(SR.GetString("NoSuchKey"));
			// Both attributes are expected to resolve the key to the same text as the direct
			// lookup above.
			Assert.Equal("Enable IntelliSense", new LocalizedDescriptionAttribute("EnableIntellisense").Description);
			Assert.Equal("Enable IntelliSense", new LocalizedCategoryAttribute("EnableIntellisense").Category);
		}

		[Fact]
		public void ExplorerBarNodesWrapTheTreeNodes()
		{
			Control editor = new Control(), toolbar = new Control();
			ExplorerBarNode root = new ExplorerBarNode("root");
			// Add returns the new node's index, which is 0 on an empty root.
			Assert.Equal(0, root.Nodes.Add("first", editor, toolbar));
			root.Nodes.Insert(0, new ExplorerBarNode("zero"));
			root.Nodes.Add("second", editor);
			((TreeNode)root).Nodes.Add(new TreeNode("plain"));

			Assert.Equal(4, root.Nodes.Count);
			Assert.Equal("first", root.Nodes[1].Text);
			Assert.Same(editor, root.Nodes[1].ControlToDisplay);
			Assert.Same(toolbar, root.Nodes[1].Toolbar);
			Assert.Null(root.Nodes[2].Toolbar);
			// The plain TreeNode is counted but reads as null through the typed view.
			Assert.Null(root.Nodes[3]);

			root.Nodes.Remove(root.Nodes[0]);
			// Once zero is removed, index 0 is first, so RemoveAt leaves second at the front.
			root.Nodes.RemoveAt(0);
			Assert.Equal("second", root.Nodes[0].Text);
			root.Nodes.Clear();
			Assert.Empty(((TreeNode)root).Nodes);
		}
	}
}
