/*
 * Checks what the designers write into the host's page: the body namespace that Enable
 * IntelliSense toggles, the shared reference added before scripts, and the script helpers. Each
 * test reads the page back through outerHTML, which upper-cases tag names and lists attributes in
 * insertion order, so the expected strings depend on both.
 */
using System;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using Infragistics.WebUI.Design;
using mshtml;
using Xunit;

namespace Tests
{
	public class PageTests
	{
		[Theory]
		[InlineData(typeof(SampleControl))]
		[InlineData(typeof(SampleTemplatedControl))]
		public void EnableIntelliSenseTogglesTheBodyNamespace(Type controlType)
		{
			Host host = new Host();
			DesignerVerb verb = host.Designer((SampleControl)Activator.CreateInstance(controlType)).Verbs[1];
			verb.Invoke();
			Assert.True(verb.Checked);
			// The attribute name is XMLNS: plus the host's prefix, and its value is the control's
			// IntellisenseTargetNamespace.
			Assert.Equal("urn:sample", host.Body.getAttribute("XMLNS:sample", 0));
			verb.Invoke();
			Assert.False(verb.Checked);
			Assert.Null(host.Body.getAttribute("XMLNS:sample", 0));

			Host tagged = new Host();
			tagged.Body.setAttribute("XMLNS:sample", "urn:sample", 0);
			// A page that already carries the attribute starts the verb checked.
			Assert.True(tagged.Designer((SampleControl)Activator.CreateInstance(controlType)).Verbs[1].Checked);
		}

		[Fact]
		public void NoNamespaceIsWrittenWithoutTheTagPrefixOrTheControlsNamespace()
		{
			Host host = new Host();
			host.Services.RemoveService(typeof(IWebFormReferenceManager));
			host.Designer(new SampleControl()).Verbs[1].Invoke();
			Host plain = new Host();
			plain.Designer(new PlainControl()).Verbs[1].Invoke();
			// Without the tag prefix service, or for PlainControl with no namespace attribute, the
			// verb leaves the body untouched.
			Assert.Equal("<BODY><FORM><SPAN></SPAN></FORM></BODY>", host.Body.outerHTML);
			Assert.Equal("<BODY><FORM><SPAN></SPAN></FORM></BODY>", plain.Body.outerHTML);
		}

		[Fact]
		public void DesignTimeHtmlAddsTheSharedReferenceOnceBeforeTheFirstScriptsGrandparent()
		{
			Host host = new Host();
			ControlDesigner designer = host.Designer(new SampleControl());
			designer.GetDesignTimeHtml();
			// With no script on the page, nothing is added.
			Assert.Equal("<HTML><HEAD></HEAD><BODY><FORM><SPAN></SPAN></FORM></BODY></HTML>", host.Page.documentElement.outerHTML);

			host.Append(host.Form, "script");
			designer.GetDesignTimeHtml();
			// Called twice, yet the expected page holds only one SERVERASP script.
			designer.GetDesignTimeHtml();
			string page = host.Page.documentElement.outerHTML;
			Assert.StartsWith("<HTML><HEAD></HEAD><SCRIPT language=\"SERVERASP\"><!--@ Assembly Name=", page);
			// The reference sits before the body, the grandparent of the script under the form.
			Assert.EndsWith("--></SCRIPT><BODY><FORM><SPAN></SPAN><SCRIPT></SCRIPT></FORM></BODY></HTML>", page);
		}

		[Fact]
		public void ScriptBlockIsAppendedToTheHead()
		{
			Host host = new Host();
			DesignerHelper.GetIntegrationHelper(host.Designer(new SampleControl()), host).AddScriptBlockToDocument("init();");
			Assert.Equal("<HEAD><SCRIPT type=\"text/javascript\">init();</SCRIPT></HEAD>", ((HTMLElement)host.Page.getElementsByTagName("head").item(0, 0)).outerHTML);
		}

		[Fact]
		public void ScriptNodesReadAndWriteThePagesScripts()
		{
			Host host = new Host();
			HTMLElement first = host.Append(host.Form, "script");
			first.language = "javascript";
			first.text = "first();";
			// The tag is upper case, yet the element is still found, since tag names match in any
			// case.
			HTMLElement second = host.Append(host.Body, "SCRIPT");
			second.type = "text/vbscript";
			second.text = "second";

			ScriptNodeCollection nodes = DesignerHelper.GetIntegrationHelper(host.Designer(new SampleControl()), host).GetScriptNodes();
			Assert.Equal(2, nodes.Count);
			Assert.Equal(new[] { "javascript", null, "first();" }, new[] { nodes[0].Language, nodes[0].Type, nodes[0].Text });
			Assert.Equal(new[] { null, "text/vbscript", "second" }, new[] { nodes[1].Language, nodes[1].Type, nodes[1].Text });
			nodes[1].Text = "changed";
			// Setting Text on a node writes through to the element it wraps.
			Assert.Equal("changed", second.text);
		}
	}
}
