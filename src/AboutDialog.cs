using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// The About box of a licensed control: its name, its version and an OK button.
	/// </summary>
	internal class AboutDialog : Form
	{
		private Label label;
		private Button okButton;

		/// <summary>
		/// AboutDialog constructor.
		/// </summary>
		/// <param name="component">The component whose name and version are shown.</param>
		public AboutDialog(IUltraLicensedComponent component)
		{
			AssemblyName assemblyName = component.GetType().Assembly.GetName();

			this.label = new Label();
			this.label.Location = new Point(12, 12);
			this.label.Size = new Size(268, 40);
			this.label.Text = component.GetType().Name + Environment.NewLine + assemblyName.Name + " " + assemblyName.Version;

			// The OK button closes the dialog.
			this.okButton = new Button();
			this.okButton.Location = new Point(205, 60);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;

			this.Text = SR.GetString("About");
			this.ClientSize = new Size(292, 95);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.AcceptButton = this.okButton;
			this.Controls.Add(this.label);
			this.Controls.Add(this.okButton);
		}
	}
}
