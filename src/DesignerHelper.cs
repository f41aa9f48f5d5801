/*
 * Reaches the designer's live HTML document and the IDE's editor by reflection over the MSHTML and
 * EnvDTE interop assemblies, so neither needs a compile-time reference. An instance exists only
 * through GetIntegrationHelper, which returns null when MSHTML cannot be loaded or no designer is
 * given, and DesignerBase and TemplatedControlDesignerBase check their Helper for null before use.
 * Every document operation starts from getDocument, which reads the document off the designer's
 * design-time element. From there, the XMLNS methods set, remove or read a namespace attribute on
 * the BODY element. The AddSharedReferenceToDocument overloads insert a server-side script
 * carrying an assembly comment unless the page already has one.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Reflection;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// DesignerHelper
	/// </summary>
	public class DesignerHelper
	{
		/// <summary>
		/// Kept in an HTML comment. AddSharedReferenceToDocument() writes it to the page.
		/// </summary>
		private const string	SharedAssemblyName	= 
			@"<!--@ Assembly Name=""Infragistics.WebUI.Shared.v2, Version=2.0.20041.4, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"" -->";

		/// <summary>
		/// Host designer; its Behavior supplies the design-time element from which getDocument
		/// reaches the HTML document.
		/// </summary>
		private System.Web.UI.Design.ControlDesigner	designer;
		/// <summary>
		/// MSHTML interop assembly loaded by GetIntegrationHelper; every mshtml type used below is
		/// looked up from it by name.
		/// </summary>
		private System.Reflection.Assembly			assembly;
		private System.Type							docType;
		private System.Type							elementCollectionType;
		private System.Type							ielemType;

		/// <summary>
		/// Reference manager from the designer's services; when null, getXMLNSAttributeName yields
		/// an empty name and the XMLNS methods do nothing.
		/// </summary>
		private System.Web.UI.Design.IWebFormReferenceManager	manager;

		// Data TypeMembers
		private BindingFlags propFlag = BindingFlags.Instance | BindingFlags.GetProperty  | BindingFlags.Public ;
		/// <summary>
		/// Public instance flags for reflective property reads and method calls; the static
		/// SwitchToHtmlViewAndSelectFunction declares its own copies because it cannot read these
		/// fields.
		/// </summary>
		private BindingFlags mthdFlag = BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public ;

		private DesignerHelper( System.Web.UI.Design.ControlDesigner designer , System.Reflection.Assembly assembly, System.Web.UI.Design.IWebFormReferenceManager manager )
		{
			this.designer = designer;
			this.assembly = assembly;

			// Assembly.GetType returns null rather than throwing when a name is not found;
			// IsXMLNSAttributePresent checks ielemType for null before using it.
			this.docType				= this.assembly.GetType( "mshtml.DispHTMLDocument" );
			this.elementCollectionType	= this.assembly.GetType( "mshtml.IHTMLElementCollection" );
			this.ielemType				= this.assembly.GetType( "mshtml.IHTMLElement" );

			this.manager = manager;
		}



		/// <summary>
		/// Creates a new <b>DesignerHelper</b> suitable for interacting with the designer
		/// </summary>
		/// <param name="designer">The ControlDesigner that will host the helper object</param>
		/// <param name="manager">The reference manager for the designer</param>
		/// <returns>A valid instance of <b>DesignerHelper</b> that can be used to perform designer helper operations. null if an error occured.</returns>
		public static DesignerHelper GetIntegrationHelper( System.Web.UI.Design.ControlDesigner designer, System.Web.UI.Design.IWebFormReferenceManager manager)
		{
			// Loaded by partial name, so whichever Microsoft.mshtml assembly the loader finds is
			// used; a null assembly or designer gives a null helper.
			System.Reflection.Assembly	mshtmlAssembly = System.Reflection.Assembly.LoadWithPartialName( "Microsoft.mshtml" );
			if( mshtmlAssembly != null && designer != null )
				return new DesignerHelper( designer, mshtmlAssembly, manager );
			return null;
		}

		/// <summary>
		/// Drives the IDE by late binding. Starting from the active document's window, it switches
		/// the HTML window to its source tab, finds the function text and then the comment text,
		/// and activates the parent IDE window. Most lookups that yield null end the walk without
		/// error.
		/// </summary>
		internal static void SwitchToHtmlViewAndSelectFunction( IServiceProvider provider, string function, string comment )
		{
			BindingFlags propFlag = BindingFlags.Instance | BindingFlags.GetProperty  | BindingFlags.Public ;
			BindingFlags mthdFlag = BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.Public ;

			Assembly dteAssembly = Assembly.LoadWithPartialName( "envdte" );
			if ( dteAssembly == null )
				return;

			// Get an instance of the environment dte
			object dte = provider.GetService(dteAssembly.GetType( "EnvDTE.DTE" ) );
			// The EnvDTE.DTE type itself is the service key, so the service must be registered
			// under that interop type.
			if ( dte != null )
			{
				// Get ActiveDocument
				Type type = dteAssembly.GetType( "EnvDTE.DTE" );
				object document = null;
				if ( type != null )
				{
					document = type.InvokeMember( "ActiveDocument", propFlag, null, dte, new object[0] );
				}

				if ( document != null )
				{
					// Get the activewindow of the document
					type = dteAssembly.GetType( "EnvDTE.Document" );
					object window = null;
					if ( type != null )
					{
						window = type.InvokeMember( "ActiveWindow", propFlag, null, document, new object[0] );
					}

					if ( window != null )
					{
						// get the HTMLWindow of the window
						type = dteAssembly.GetType( "EnvDTE.Window" );
						object objWindow = null;
						if ( type != null )
						{
							objWindow = type.InvokeMember( "Object", propFlag, null, window, new object[0] );
						}
				
						if ( objWindow != null )
						{
							// now get the vsHTMLTabs enum that includes the vsHTMLTabSource showing the html
							type = dteAssembly.GetType( "EnvDTE.vsHTMLTabs" );
							System.Enum tabs = null;
							if ( type != null )
							{
								// CreateInstance on the enum gives its default value; it only
								// confirms the enum type can be instantiated before Enum.Parse
								// reads the source-tab member by name.
								tabs = dteAssembly.CreateInstance( "EnvDTE.vsHTMLTabs" ) as System.Enum;
							}
							if ( tabs == null )
								return;

							object vstabSource = Enum.Parse( type, "vsHTMLTabsSource" );

							// select that value from the HTMLWindow
							type = dteAssembly.GetType( "EnvDTE.HTMLWindow" );
							if ( type != null )
							{
								PropertyInfo prop = type.GetProperty( "CurrentTab" );
								prop.SetValue( objWindow, vstabSource, new object[0] );
							}

							
							// Get Selection
							type = dteAssembly.GetType( "EnvDTE.Document" );
							PropertyInfo sel = type.GetProperty( "Selection" );
							object selection = sel.GetValue( document, new object[0] );
							if ( selection != null )
							{
								type = dteAssembly.GetType( "EnvDTE.TextSelection" );
								if ( type == null )
									return;

								// move the selection to the START position
								type.InvokeMember( "MoveToLineAndOffset", BindingFlags.InvokeMethod, null, selection, new object[]{ 1, 1, false } );

								// Search for the given function within the document
								type.InvokeMember( "FindText", BindingFlags.InvokeMethod, null, selection, new object[]{ function, 0 } );

								// Collapse the selection
								type.InvokeMember( "Collapse", BindingFlags.InvokeMethod, null, selection, new object[]{ } );

								// Search for the given comment
								type.InvokeMember( "FindText", BindingFlags.InvokeMethod, null, selection, new object[]{ comment, 0 } );

								// get the IdeWindow (DTE.HTMLWindow.Parent)
								type = dteAssembly.GetType( "EnvDTE.HTMLWindow" );
								// The HTML window's Parent is the IDE window; activating it brings
								// the source view with the selection into focus.
								object idwindow = type.InvokeMember( "Parent", propFlag, null, objWindow, new object[0] );

								// Activate it
								type = dteAssembly.GetType( "EnvDTE.Window" );
								if ( idwindow != null )
									type.InvokeMember( "Activate", mthdFlag, null, idwindow, new object[0] );
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Reads IHTMLElement's document property off the designer's design-time element; returns
		/// null when that property is not found on the type.
		/// </summary>
		private object getDocument()
		{
			object doc = null;

			object behaviorelement = this.designer.Behavior.DesignTimeElement;
			
			PropertyInfo docProp = this.ielemType.GetProperty( "document" );

			if ( docProp != null )
				doc = docProp.GetValue( behaviorelement, new object[0] );

			return doc;
		}

		/// <summary>
		/// Returns the first element from getElementsByTagName("BODY"), or null when there is no
		/// document or the collection's length is zero.
		/// </summary>
		private object getBodyElement()
		{
			object doc = this.getDocument();
			if ( doc != null )
			{

				object allelements = this.docType.InvokeMember( "getElementsByTagName", BindingFlags.InvokeMethod, null, doc, new object[]{"BODY" } );

				PropertyInfo lengthProperty = this.elementCollectionType.GetProperty( "length" );
				object length = null;
				if ( lengthProperty != null )
					length = lengthProperty.GetValue( allelements, new object[0] );

				// Convert.ToInt32 turns the boxed COM length into an int; a page without BODY
				// gives 0 and the method falls through to null.
				if ( length != null && allelements != null && Convert.ToInt32( length ) != 0 )
				{
					// The arguments 0, 0 ask the collection for index 0.
					object element = this.elementCollectionType.InvokeMember( "item" , BindingFlags.InvokeMethod, null, allelements, new object[]{0,0} );

					return element;
				}
			}

			return null;
		}

		private string getXMLNSAttributeName()
		{
			System.Web.UI.Design.IWebFormReferenceManager manager = this.getManager();
			if ( manager != null )
			{
				// The attribute name is built from the tag prefix registered for the component's
				// type; a prefix of ab gives XMLNS:ab.
				return "XMLNS:" + manager.GetTagPrefix( this.designer.Component.GetType() );
			}
			return String.Empty;
		}

		private  System.Web.UI.Design.IWebFormReferenceManager getManager()
		{
			return this.manager;
		}

		private string getXMLNSAttributeValue()
		{
			// Takes the first IntellisenseTargetNamespaceAttribute on the component type,
			// inherited ones included. Its TargetNamespace becomes the attribute value, or an
			// empty string when the attribute is absent, which makes AddXMLNSTag skip.
			object[] atts = this.designer.Component.GetType().GetCustomAttributes( typeof( IntellisenseTargetNamespaceAttribute ), true );
			IntellisenseTargetNamespaceAttribute att = null;
			if ( atts != null && atts.Length > 0 )
			{
				att = atts[0] as IntellisenseTargetNamespaceAttribute;
				if ( att != null )
				{
					return att.TargetNamespace;
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Adds the IntelliSense namespace attribute to the document body.
		/// </summary>
		public void AddXMLNSTag()
		{
			string name  = this.getXMLNSAttributeName();
			string value = this.getXMLNSAttributeValue();
			object body  = this.getBodyElement();
			// The attribute is set only when both name and value are non-empty; the trailing 0 is
			// the flags argument of setAttribute.
			if ( body != null && name != null && name.Length > 0 && value != null && value.Length > 0 )
			{
				this.ielemType.InvokeMember( "setAttribute", BindingFlags.InvokeMethod, null, body, new object[]{ name , value, 0 } );
			}
		}

		/// <summary>
		/// Removes the IntelliSense namespace attribute from the document body.
		/// </summary>
		public void RemoveXMLNSTag()
		{
			string name  = this.getXMLNSAttributeName();
			object body  = this.getBodyElement();
			// Removal needs only the name, so it still runs when the component type has no
			// namespace attribute.
			if ( body != null && name != null && name.Length > 0 )
			{
				this.ielemType.InvokeMember( "removeAttribute", BindingFlags.InvokeMethod, null, body, new object[]{ name, 0 } );
			}
		}

		/// <summary>
		/// Gets whether the IntelliSense namespace attribute is present on the document body.
		/// </summary>
		public bool IsXMLNSAttributePresent
		{
			get
			{
				// Returns false when the element type was not resolved, the body or name is
				// missing, or getAttribute yields a null or empty string. Verbs uses this to set
				// the IntelliSense verb's initial check mark.
				if( this.ielemType != null )
				{
					object body  = this.getBodyElement();
					string name = this.getXMLNSAttributeName();
					if ( body != null && name != null && name.Length > 0 )
					{
						string val = this.ielemType.InvokeMember( "getAttribute", BindingFlags.InvokeMethod, null, body, new object[]{name, 0} ) as string;
						return ( val != null && val.Length > 0 );
					}
				}
				return false;
			}
		}


		internal void AddScriptElement(ScriptNode node, string text)
		{
		}

		internal ScriptNodeCollection GetScriptNodes() 
		{
			// Collects the page's script elements and hands them to ScriptNodeCollection together
			// with the collection and script element types; returns null when nothing comes back.
			object allelements = this.docType.InvokeMember("getElementsByTagName", mthdFlag, null, this.getDocument(), new object[]{"script"});

			if (allelements == null || assembly == null)
			{
				return null;
			}

			Type scriptElementType = assembly.GetType("mshtml.DispHTMLScriptElement");
			return ScriptNodeCollection.CreateScriptNodeCollectionFromElement(allelements, elementCollectionType, scriptElementType);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddSharedReferenceToDocument()
		{
			// Called from GetDesignTimeHtml on each design-time render, so the duplicate check in
			// the overload below keeps the page from gaining a reference each time.
			this.AddSharedReferenceToDocument( SharedAssemblyName );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddSharedReferenceToDocument( string text )
		{
			// Builds a SCRIPT element with language SERVERASP whose text is the given string, then
			// places it ahead of the page's first script node.
			System.Type document2Type	= assembly.GetType("mshtml.IHTMLDocument2");
			Type   scriptType	= assembly.GetType("mshtml.DispHTMLScriptElement");
			Type   elemType		= assembly.GetType("mshtml.IHTMLElement2");

			object doc			= this.getDocument();

			// Create Element
			object element		= document2Type.InvokeMember("createElement", mthdFlag, null, doc, new object[] { "SCRIPT" });

			// Set Language Property
			scriptType.GetProperty("language").SetValue(element, "SERVERASP", BindingFlags.SetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture);

			// Set Text
			scriptType.GetProperty("text").SetValue(element, text, BindingFlags.SetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture);

			// Get Head Element
			object head = docType.InvokeMember("getElementsByTagName", mthdFlag, null, doc, new object[] { "HEAD" });
			// The HEAD collection is checked only for null; it plays no part in where the element
			// goes.
			if (head == null)
			{
				return;
			}

			// Find the first script node and check for an existing reference
			ScriptNodeCollection scriptNodes	= this.GetScriptNodes();
			object beforethis	= null;
			// The first script node becomes the anchor. The method returns early when any script's
			// text, trimmed of CR and LF, equals the given text exactly, so an existing reference
			// is not added again.
			if ( scriptNodes != null && scriptNodes.Count > 0 )
			{
				beforethis	= scriptNodes[0].Node;
				for ( int i = 0; i<scriptNodes.Count; i++ )
				{
					string scriptText = scriptNodes[i].Text;
					if ( scriptText.Trim( new char[]{ '\r', '\n' } ) == text )
						return;
				}
			}

			// With no script node in the page there is no anchor, and nothing is inserted.
			if ( beforethis == null )
				return;

			// Climbs two levels from the first script node and inserts the new element just before
			// that grandparent, using insertAdjacentElement with beforeBegin. Nothing is inserted
			// when either parent is null.
			object beforeparent = this.ielemType.InvokeMember( "parentElement", propFlag, null, beforethis, new object[]{} );
			if ( beforeparent != null )
				beforeparent = this.ielemType.InvokeMember( "parentElement", propFlag, null, beforeparent, new object[]{} );
			if ( beforeparent != null )
				elemType.InvokeMember( "insertAdjacentElement", mthdFlag, null, beforeparent, new object[] { "beforeBegin", element } );
		}

		/// <summary>
		/// Creates a text/javascript SCRIPT element with the given text and appends it to the first
		/// HEAD element. There is no duplicate check, so each call adds another block.
		/// </summary>
		internal void AddScriptBlockToDocument( string text )
		{
			Type document2Type		= this.assembly.GetType("mshtml.IHTMLDocument2");
			Type   scriptType	= this.assembly.GetType("mshtml.DispHTMLScriptElement");
			Type   headType		= this.assembly.GetType("mshtml.DispHTMLHeadElement");

			object doc			= this.getDocument();

			// Create Element
			object element		= document2Type.InvokeMember("createElement", mthdFlag, null, doc, new object[] { "SCRIPT" });

			// Set Type Property
			scriptType.GetProperty("type").SetValue( element, "text/javascript", BindingFlags.SetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture);

			// Set Text
			scriptType.GetProperty("text").SetValue( element, text, BindingFlags.SetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture);

			// Get Head element
			object head = docType.InvokeMember("getElementsByTagName", mthdFlag, null, doc, new object[] { "HEAD" });
			if (head == null)
			{
				return;
			}
			// Index 0 of the HEAD collection, picked with the same 0, 0 arguments as in
			// getBodyElement.
			object headElem = elementCollectionType.InvokeMember("item", mthdFlag, null, head, new object[] { 0, 0 });

			// Append the element to the head element
			headType.InvokeMember("appendChild", mthdFlag, null, headElem, new object[] { element });		
			return;
		}
	}
}
