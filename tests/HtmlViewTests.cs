/*
 * Checks the jump from the designer to the page source through the IDE object found as a service.
 * The text holds the comment twice, once before the function and once inside it, so the selection
 * shows which one the search found.
 */
using System.ComponentModel.Design;
using EnvDTE;
using Infragistics.WebUI.Design;
using Xunit;

namespace Tests
{
	public class HtmlViewTests
	{
		const string Text = "<script>\n// TODO: handler\nfunction Sample1_Click(oEvent) {\n\t// TODO: handler\n}\n</script>\n";

		[Fact]
		public void SwitchesToTheSourceAndSelectsTheCommentAfterTheFunction()
		{
			DTE dte = new DTE();
			dte.ActiveDocument = new Document(dte, Text);
			ServiceContainer provider = new ServiceContainer();
			provider.AddService(typeof(DTE), dte);

			DesignerHelper.SwitchToHtmlViewAndSelectFunction(provider, "function Sample1_Click", "// TODO: handler");
			HTMLWindow html = (HTMLWindow)dte.ActiveDocument.ActiveWindow.Object;
			TextSelection selection = (TextSelection)dte.ActiveDocument.Selection;
			Assert.Equal(vsHTMLTabs.vsHTMLTabsSource, html.CurrentTab);
			Assert.Equal("// TODO: handler", selection.Text);
			Assert.Equal(4, selection.CurrentLine);
			Assert.Same(html.Parent, dte.ActiveWindow);
		}

		[Fact]
		public void DoesNothingWithoutTheIde()
		{
			DTE dte = new DTE();
			dte.ActiveDocument = new Document(dte, Text);
			// No DTE service is given, so the document stays on its design tab and no window is
			// activated.
			DesignerHelper.SwitchToHtmlViewAndSelectFunction(new ServiceContainer(), "function Sample1_Click", "// TODO: handler");
			Assert.Equal(vsHTMLTabs.vsHTMLTabsDesign, ((HTMLWindow)dte.ActiveDocument.ActiveWindow.Object).CurrentTab);
			Assert.Null(dte.ActiveWindow);
		}
	}
}
