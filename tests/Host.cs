/*
 * Supplies the controls and the host that the designer tests use. SampleControl carries the
 * Designer and namespace attributes and can be made to fail DataBind; SampleTemplatedControl
 * switches to the templated designer, and PlainControl lacks both the licence interface and the
 * namespace. Host builds a page of body, form and span, sites a control in itself and answers
 * service requests only from its own ServiceContainer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Infragistics.WebUI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using mshtml;

namespace Tests
{
	[Designer(typeof(DesignerBase))]
	[IntellisenseTargetNamespace("urn:sample")]
	public class SampleControl : WebControl, IUltraLicensedComponent
	{
		/// <summary>
		/// Null by default; once set, DataBind throws it, and the tests expect the error
		/// placeholder.
		/// </summary>
		public Exception BindError;

		public override void DataBind()
		{
			if (BindError != null)
				throw BindError;
			base.DataBind();
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("sample text");
		}
	}

	public class SampleTemplatedDesigner : TemplatedControlDesignerBase
	{
	}

	[Designer(typeof(SampleTemplatedDesigner))]
	public class SampleTemplatedControl : SampleControl
	{
	}

	[Designer(typeof(DesignerBase))]
	public class PlainControl : WebControl
	{
	}

	/// <summary>
	/// Plays the designer host: sites a control on a page and creates its designer.
	/// </summary>
	public class Host : Container, IWebFormReferenceManager, IHtmlControlDesignerBehavior
	{
		public readonly ServiceContainer Services = new ServiceContainer();
		public HTMLDocument Page = new HTMLDocument();
		public HTMLElement Form;
		public HTMLElement Element;

		public Host()
		{
			// Registered here so a test can remove it, because GetService below consults only this
			// container.
			Services.AddService(typeof(IWebFormReferenceManager), this);
			Form = Append(Body, "form");
			Element = Append(Form, "span");
		}

		public HTMLElement Body
		{
			get { return (HTMLElement)Page.getElementsByTagName("body").item(0, 0); }
		}

		public object DesignTimeElement
		{
			get { return Element; }
		}

		public string GetTagPrefix(Type objectType)
		{
			return "sample";
		}

		public HTMLElement Append(HTMLElement parent, string tag)
		{
			return (HTMLElement)parent.appendChild(Page.createElement(tag));
		}

		public ControlDesigner Designer(Control control)
		{
			// Every designed control gets this same ID, the one the tests look for.
			control.ID = "Sample1";
			Add(control);
			ControlDesigner designer = (ControlDesigner)TypeDescriptor.CreateDesigner(control, typeof(IDesigner));
			designer.Initialize(control);
			designer.Behavior = this;
			return designer;
		}

		protected override object GetService(Type service)
		{
			return Services.GetService(service);
		}
	}
}
