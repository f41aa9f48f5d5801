using System;
using System.Collections;
using System.Reflection;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A collection of <b>ScriptNode</b> objects wrapping the script elements of a page.
	/// </summary>
	internal class ScriptNodeCollection : CollectionBase
	{
		private ScriptNodeCollection()
		{
		}

		/// <summary>
		/// Wraps each element of the given element collection in a <b>ScriptNode</b>.
		/// </summary>
		/// <param name="elements">The element collection.</param>
		/// <param name="elementCollectionType">The type of the element collection.</param>
		/// <param name="scriptElementType">The type of the Script Tag element.</param>
		internal static ScriptNodeCollection CreateScriptNodeCollectionFromElement(object elements, System.Type elementCollectionType, System.Type scriptElementType)
		{
			ScriptNodeCollection collection = new ScriptNodeCollection();
			int length = Convert.ToInt32(elementCollectionType.InvokeMember("length", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, elements, new object[] { }));
			for (int i = 0; i < length; i++)
			{
				object element = elementCollectionType.InvokeMember("item", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, elements, new object[] { i, 0 });
				collection.InnerList.Add(ScriptNode.CreateScriptNodeFromElement(element, scriptElementType));
			}
			return collection;
		}

		/// <summary>
		/// Gets the <b>ScriptNode</b> at the given index.
		/// </summary>
		internal ScriptNode this[int index]
		{
			get { return (ScriptNode)this.InnerList[index]; }
		}
	}
}
