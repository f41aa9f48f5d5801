// Stand-in for the maker's shared controls assembly, which is not to be had here: only the types
// that the designers and their hosts use. Nothing here checks or grants a licence.
using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Implemented by the licensed controls; the designers show their About box for it.
	/// </summary>
	public interface IUltraLicensedComponent
	{
	}
}

namespace Infragistics.WebUI
{
	/// <summary>
	/// Names the XML namespace that the IntelliSense verb writes to the page body for a control.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace
		{
			get { return this.targetNamespace; }
		}
	}
}
