using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI.Design;

using Infragistics.WebUI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// DesignerBase class.
	/// </summary>
	public class DesignerBase : ControlDesigner
	{
		private DesignerVerbCollection	verbs;
		/// <summary>
		/// Set once the custom verbs are added, so reading Verbs again does not duplicate them.
		/// </summary>
		private bool					customVerbsAdded = false;
		private Infragistics.WebUI.Design.DesignerHelper helper = null;
		
		/// <summary>
		/// DesignerBase constructor.
		/// </summary>
		public DesignerBase()
		{
			this.verbs =  new DesignerVerbCollection();
		}

		/// <summary>
		/// This designer allows resizing.
		/// </summary>
		public override bool AllowResize 
		{
			get 
			{
				return true;
			}
		}


		/// <summary>
		/// Gets a collection of verbs that are available to this designer.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				// The base collection is fetched each time, while the custom verbs are added only
				// on the first read.
				verbs = base.Verbs;

				if (!customVerbsAdded)
				{
					// Add custom verbs.
					if (verbs == null)
					{
						verbs =  new DesignerVerbCollection();
					}
					verbs.Add(new DesignerVerb (SR.GetString("About"), new EventHandler(this.ShowAboutBox)));
					DesignerVerb enableIntelliSense = new DesignerVerb (SR.GetString("EnableIntellisense"), new EventHandler(this.OnEnableIntellisenseClick));

					// Update the checked property
					enableIntelliSense.Checked = this.Helper != null && this.Helper.IsXMLNSAttributePresent;

					verbs.Add(enableIntelliSense);

					customVerbsAdded = true;
				}

				return verbs;
			}
		}

		/// <summary>
		/// Handler for the IntelliSense verb.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Any event args.</param>
		public void OnEnableIntellisenseClick(object sender, EventArgs e)
		{
			// Ensure that the sender is the right type.
			DesignerVerb verb = sender as DesignerVerb;
			// Without a helper the check mark does not toggle, so the verb never shows a state
			// that was not written to the page.
			if (verb != null && this.Helper != null)
			{
				// Toggle the verb. This action is always allowed.
				verb.Checked = !verb.Checked;
				if (verb.Checked)
				{
					this.Helper.AddXMLNSTag();
				}
				else
				{
					this.Helper.RemoveXMLNSTag();
				}
			}
		}

		/// <summary>
		/// Method to display the about box for this control.
		/// </summary>
		/// <param name="sender">An object that contains the event sender.</param>
		/// <param name="e">An event arguments object that contains the event data.</param>
		private void ShowAboutBox(object sender, EventArgs e)
		{
			IUltraLicensedComponent	component;

			// Get the component.
			component = this.Component as IUltraLicensedComponent;
			if (component != null)
			{
				AboutDialog about = new AboutDialog(component);
				about.ShowDialog();
				// Runs after the modal dialog closes.
				about.Dispose();
			}
		}



		/// <summary>
		/// Retrieves a DesignerHelper class for designer use.
		/// </summary>
		protected virtual DesignerHelper Helper
		{
			get
			{
				// A null helper is not cached, so every access retries the service lookup and the
				// assembly load.
				if ( this.helper == null )
				{
					System.Web.UI.Design.IWebFormReferenceManager manager = this.GetService(typeof(System.Web.UI.Design.IWebFormReferenceManager)) as System.Web.UI.Design.IWebFormReferenceManager;
					this.helper = DesignerHelper.GetIntegrationHelper(this, manager);
				}
				return this.helper;
			}
		}


		#region GetDesignTimeHtml

		/// <summary>
		/// Gets the HTML representation of a control at design time.
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			// Any exception thrown here escapes GetDesignTimeHtml, because it sits outside the try
			// block.
			if ( this.Helper != null )
			{
				// add the shared reference at design time
				this.Helper.AddSharedReferenceToDocument();
			}

			// Continue
			string s = null;

			// try to call base GetDesignTimeHtml
			try
			{
				System.Web.UI.WebControls.WebControl wc = Component as System.Web.UI.WebControls.WebControl;
				// Binds before rendering so the base HTML reflects data-bound values.
				if ( wc != null )
					wc.DataBind();
				s = base.GetDesignTimeHtml();
			}
			catch ( Exception e )
			{
				// Turns any rendering failure into a placeholder message rather than an exception
				// in the editor.
				s = this.GetErrorDesignTimeHtml( e );
			}

			// Return 
			return s;
		}

		protected override string GetErrorDesignTimeHtml( Exception e )
		{
			string message = SR.GetString("ErrorMsg_DesignTimeHTML") + e.Message ;
			if (e.InnerException != null)
			{
				// Only the first inner exception is appended, inside a highlighted span, without
				// HTML encoding.
				message += ( "<br><span style='background:yellow'>" + e.InnerException.Message + "</span>" );
			}
			return this.CreatePlaceHolderDesignTimeHtml(message);
		}

		#endregion //GetDesignTimeHtml
	}

}
