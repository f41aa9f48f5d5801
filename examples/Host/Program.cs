// Plays the IDE's Web Forms designer for one control on a small page: creates the control's
// designer, shows its design-time HTML and verbs, and clicks Enable IntelliSense and About.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using EnvDTE;
using Infragistics.WebUI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using mshtml;

/// <summary>
/// TypeDescriptor.CreateDesigner in Main finds DesignerBase through this attribute, and the
/// IntelliSense verb writes the namespace below onto the body under the host's tag prefix.
/// </summary>
[Designer(typeof(DesignerBase))]
[IntellisenseTargetNamespace("urn:example-controls")]
public class SampleLabel : WebControl, IUltraLicensedComponent
{
	/// <summary>
	/// A first command-line argument replaces this text before the designer renders it.
	/// </summary>
	public string Text = "Hello from the designer";

	protected override void RenderContents(HtmlTextWriter writer)
	{
		// The text is encoded, so markup passed as the argument shows as text in the design-time
		// HTML.
		writer.WriteEncodedText(this.Text);
	}
}

/// <summary>
/// Acts as both the control's container and its page: through the site the designer asks for the
/// tag prefix and the IDE object, and through Behavior it reaches the span element.
/// </summary>
public class Program : Container, IWebFormReferenceManager, IHtmlControlDesignerBehavior
{
	/// <summary>
	/// A new document already holds html, head and body; Main adds a form with a span and a script
	/// under the body.
	/// </summary>
	private HTMLDocument page = new HTMLDocument();
	private HTMLElement element;
	private DTE dte = new DTE();

	/// <summary>
	/// Returns the span that stands for the control; it is null until Main sets element.
	/// </summary>
	public object DesignTimeElement
	{
		get { return this.element; }
	}

	public string GetTagPrefix(Type objectType)
	{
		// Every control type gets the same prefix, so the verb's attribute is XMLNS:ex, the name
		// Main reads back.
		return "ex";
	}

	protected override object GetService(Type service)
	{
		if (service == typeof(IWebFormReferenceManager))
			return this;
		// Other requests fall through to Container's own services.
		return service == typeof(DTE) ? this.dte : base.GetService(service);
	}

	[STAThread]
	public static void Main(string[] args)
	{
		Program host = new Program();
		// item takes the position from its first argument, and index 0 is the one body of the new
		// document.
		HTMLElement body = (HTMLElement)host.page.getElementsByTagName("body").item(0, 0);
		HTMLElement form = (HTMLElement)body.appendChild(host.page.createElement("form"));
		host.element = (HTMLElement)form.appendChild(host.page.createElement("span"));
		((HTMLElement)form.appendChild(host.page.createElement("script"))).text = "function SampleLabel1_Click() { }";

		SampleLabel control = new SampleLabel();
		control.ID = "SampleLabel1";
		if (args.Length > 0)
			control.Text = args[0];
		// Adding the control sites it here, so the designer's service requests reach GetService
		// above.
		host.Add(control);
		ControlDesigner designer = (ControlDesigner)TypeDescriptor.CreateDesigner(control, typeof(IDesigner));
		designer.Initialize(control);
		// Initialize follows creation, and Behavior is set before any HTML or verb call.
		designer.Behavior = host;

		// The page is printed after rendering, so it shows whatever the designer placed in the
		// document during GetDesignTimeHtml.
		Console.WriteLine("Design-time HTML: " + designer.GetDesignTimeHtml());
		Console.WriteLine("Page: " + host.page.documentElement.outerHTML);
		foreach (DesignerVerb verb in designer.Verbs)
			Console.WriteLine("Verb: " + verb.Text + (verb.Checked ? " (checked)" : " (unchecked)"));

		// Verbs[1] is Enable IntelliSense and Verbs[0] is About, the order the tests check.
		designer.Verbs[1].Invoke();
		Console.WriteLine("After Enable IntelliSense, body XMLNS:ex = " + body.getAttribute("XMLNS:ex", 0));
		Console.WriteLine("Showing About; close it with OK.");
		// Main returns only after OK closes the dialog.
		designer.Verbs[0].Invoke();
	}
}
