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
	/// TemplatedControlDesignerBase class.
	/// </summary>
	public abstract class TemplatedControlDesignerBase : TemplatedControlDesigner
	{
		/// <summary>
		/// Holds whatever base.Verbs last returned. The collection built in the constructor is
		/// replaced on the first read of Verbs.
		/// </summary>
		private DesignerVerbCollection	verbs;
		/// <summary>
		/// Set once the About and IntelliSense verbs are added, so repeated reads of Verbs do not
		/// add them twice.
		/// </summary>
		private bool					customVerbsAdded = false;
		private Infragistics.WebUI.Design.DesignerHelper helper = null;
		
		
		/// <summary>
		/// TemplatedControlDesignerBase constructor.
		/// </summary>
		public TemplatedControlDesignerBase()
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
				// Reads the base collection on every call. The custom verbs are added only on the
				// first call, so they stay only if the base hands back the same collection each
				// time.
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
			// Without a helper nothing can be written to the page, so the click leaves the check
			// mark as it is.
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
				// The dialog is modal, so Dispose runs only after the user closes it.
				about.ShowDialog();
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
				// A null result is not cached, so the lookup and the assembly load run again on
				// every access until a helper is created.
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
			// Runs before rendering, so a failure here is not caught by the try block below and is
			// not turned into a placeholder.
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
				// Data binding runs first so that bound values appear in the HTML the base
				// designer produces.
				if ( wc != null )
					wc.DataBind();
				s = base.GetDesignTimeHtml();
			}
			catch ( Exception e )
			{
				// Any exception from binding or rendering becomes an error placeholder, so the
				// editor shows a message instead of failing.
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
				// Only one level of inner exception is shown. Both messages are inserted without
				// HTML encoding.
				message += ( "<br><span style='background:yellow'>" + e.InnerException.Message + "</span>" );
			}
			return this.CreatePlaceHolderDesignTimeHtml(message);
		}

		#endregion //GetDesignTimeHtml

		

		
	}





}
