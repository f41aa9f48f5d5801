using System;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;

namespace Infragistics.WebUI.Design
{
    /// <summary>
    /// A class used by the editors to wrap the scriptnode object.
    /// </summary>
    internal class ScriptNode
    {
        /// <summary>
        /// Wrapped script element, reached only through reflection; never null, because the factory
        /// only constructs with a non-null node.
        /// </summary>
        private object scriptNode;
        private string language;
        private string text;
        private string type;
        private System.Type nodeType;
        /// <summary>
        /// GetProperty flags for late-bound InvokeMember calls on public instance members of the
        /// element's type.
        /// </summary>
        private BindingFlags propFlag = BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Constructor.
        /// </summary>
        private ScriptNode(object node, System.Type nodeType)
        {
            this.scriptNode = node;
            // Each read uses "as string", so a property returning a non-string value leaves the
            // cached field null instead of throwing.
            this.language = nodeType.InvokeMember("language", propFlag, null, node, new object[] { }) as string;
            this.text = nodeType.InvokeMember("text", propFlag, null, node, new object[] { }) as string;
            this.type = nodeType.InvokeMember("type", propFlag, null, node, new object[] { }) as string;
            // Kept so the Text setter can write back to the same element type that was read from.
            this.nodeType = nodeType;
        }

        /// <summary>
        /// A static method used to create a <b>ScriptNode</b> object.
        /// </summary>
        /// <param name="node">Script tag</param>
        /// <param name="nodeType">The type of the Script Tag element.</param>
        internal static ScriptNode CreateScriptNodeFromElement(object node, System.Type nodeType)
        {
            ScriptNode scriptNode = null;
            // Returns null instead of throwing when either argument is missing; callers must check
            // the result.
            if (node != null && nodeType != null)
            {
                scriptNode = new ScriptNode(node, nodeType);
            }

            return scriptNode;
        }

        /// <summary>
        /// Gets the value of the scriptNode
        /// </summary>
        internal object Node
        {
            get { return this.scriptNode; }
        }

        /// <summary>
        /// Returns the language of the contained script node.
        /// </summary>
        internal string Language
        {
            get { return this.language; }
        }

        /// <summary>
        /// Gets the type of the script node attribute
        /// </summary>
        internal string Type
        {
            get { return this.type; }
        }
        /// <summary>
        /// Gets, Sets the Text (contents) of the script node.
        /// </summary>
        internal string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                // The cached text is updated first, so it changes even if the write-back below
                // throws.
                this.text = value;
                if (this.scriptNode != null && this.nodeType != null)
                {
                    // GetProperty returns null when the type has no public "text" property, making
                    // the next call throw.
                    PropertyInfo pInfo = this.nodeType.GetProperty("text");
                    pInfo.SetValue(this.scriptNode, value, BindingFlags.SetProperty, null, new object[] { }, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
