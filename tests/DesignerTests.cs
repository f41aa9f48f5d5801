/*
 * Checks the designers' design-time HTML, verbs and About dialog through the test Host, running
 * each theory once with the plain designer and once with the templated one. Each case builds a new
 * Host and designer, so no page or verb state carries over between runs. The About case uses a
 * WinForms timer to read the dialog and click OK while the verb call waits on it.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Web.UI.Design;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Xunit;

namespace Tests
{
	public class DesignerTests
	{
		[Theory]
		[InlineData(typeof(SampleControl))]
		[InlineData(typeof(SampleTemplatedControl))]
		public void DesignTimeHtmlRendersTheControlOrAnErrorPlaceholder(Type controlType)
		{
			// Both inline types derive from SampleControl, so the cast holds for each.
			SampleControl control = (SampleControl)Activator.CreateInstance(controlType);
			ControlDesigner designer = new Host().Designer(control);
			// Without an error the HTML is the control's own rendering: a span with the ID that
			// Host.Designer gives and the text that RenderContents writes.
			Assert.Equal("<span id=\"Sample1\">sample text</span>", designer.GetDesignTimeHtml());

			// DataBind now throws; the expected placeholder carries the outer message and,
			// highlighted, the inner one.
			control.BindError = new InvalidOperationException("bind failed", new Exception("no data"));
			string html = designer.GetDesignTimeHtml();
			Assert.Contains("Sample1", html);
			Assert.Contains("Error creating the control's design-time HTML: bind failed<br><span style='background:yellow'>no data</span>", html);
		}

		[Theory]
		[InlineData(typeof(SampleControl))]
		[InlineData(typeof(SampleTemplatedControl))]
		public void VerbsAddAboutAndIntelliSenseOnce(Type controlType)
		{
			ControlDesigner designer = new Host().Designer((SampleControl)Activator.CreateInstance(controlType));
			DesignerVerbCollection verbs = designer.Verbs;
			// The same instance both times, so the verb list is built once and then reused.
			Assert.Same(verbs, designer.Verbs);
			Assert.Equal(new[] { "About", "Enable IntelliSense" }, verbs.Cast<DesignerVerb>().Select(v => v.Text));
			// Not checked, because a new Host's body has no namespace attribute.
			Assert.False(verbs[1].Checked);
		}

		[Theory]
		[InlineData(typeof(SampleControl))]
		[InlineData(typeof(SampleTemplatedControl))]
		public void AboutOpensTheDialogForALicensedControlOnly(Type controlType)
		{
			SampleControl control = (SampleControl)Activator.CreateInstance(controlType);
			// The expected label is the type name, a newline, then the test assembly's name and
			// version, as AboutDialog builds it.
			Assert.Equal("About|" + controlType.Name + Environment.NewLine + "Tests 1.0.0.0", ClickAbout(new Host().Designer(control)));
			// PlainControl does not implement IUltraLicensedComponent, so no dialog opens and seen
			// stays null.
			Assert.Null(ClickAbout(new Host().Designer(new PlainControl())));
		}

		/// <summary>
		/// Clicks About and closes the dialog with its OK button; gives its title and text, or null
		/// when none opened.
		/// </summary>
		static string ClickAbout(ControlDesigner designer)
		{
			string seen = null;
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					AboutDialog about = Application.OpenForms.OfType<AboutDialog>().FirstOrDefault();
					// The seen check keeps a later tick from reading the closing dialog again.
					if (about != null && seen == null)
					{
						seen = about.Text + "|" + about.Controls.OfType<Label>().Single().Text;
						((Button)about.AcceptButton).PerformClick();
					}
				};
				timer.Start();
				designer.Verbs[0].Invoke();
			}
			// Disposing the timer once Invoke returns stops any further ticks.
			return seen;
		}
	}
}
