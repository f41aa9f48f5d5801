// Stand-in for the Web Forms design framework (System.Web.UI.Design) of the IDE's page designer.
// Mono's System.Design holds these types but throws NotImplementedException from them, so this
// assembly gives only the members that the designers and their host call.
extern alias SystemDesign;

using System;
using System.IO;

namespace System.Web.UI.Design
{
	/// <summary>
	/// The designer's view of the control's element on the page that the host shows.
	/// </summary>
	public interface IHtmlControlDesignerBehavior
	{
		object DesignTimeElement { get; }
	}

	/// <summary>
	/// Gives the tag prefix that the page registers for a control type.
	/// </summary>
	public interface IWebFormReferenceManager
	{
		string GetTagPrefix(Type objectType);
	}

	public class HtmlControlDesigner : SystemDesign::System.ComponentModel.Design.ComponentDesigner
	{
		private IHtmlControlDesignerBehavior behavior;

		/// <summary>
		/// Set by the host to the control's element on the page.
		/// </summary>
		public IHtmlControlDesignerBehavior Behavior
		{
			get { return this.behavior; }
			set { this.behavior = value; }
		}
	}

	public class ControlDesigner : HtmlControlDesigner
	{
		public virtual bool AllowResize
		{
			get { return false; }
		}

		/// <summary>
		/// Renders the control to HTML.
		/// </summary>
		public virtual string GetDesignTimeHtml()
		{
			StringWriter text = new StringWriter();
			((Control)this.Component).RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		protected virtual string GetErrorDesignTimeHtml(Exception e)
		{
			return this.CreatePlaceHolderDesignTimeHtml(e.Message);
		}

		/// <summary>
		/// A box naming the control's type and ID beside the given message.
		/// </summary>
		protected string CreatePlaceHolderDesignTimeHtml(string instruction)
		{
			Control control = (Control)this.Component;
			return "<div style='border:1px solid gray;padding:4px'><b>" + control.GetType().Name + "</b> - " + control.ID + "<br>" + instruction + "</div>";
		}
	}

	public abstract class TemplatedControlDesigner : ControlDesigner
	{
	}
}
