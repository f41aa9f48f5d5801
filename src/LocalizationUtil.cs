/*
 * Attributes whose text serves as a resource key and is swapped for the string SR finds, so
 * property descriptions and categories shown in design tools can be localized.
 */
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Design { 

	/// <summary>
    ///  Provides a localized implementation of the DescriptionAttribute class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {

        private bool loaded = false;

        public LocalizedDescriptionAttribute(string description)
            : base(description) {
        }

        public override string Description {
            get {
                // The first read sets the flag and replaces the stored text with the lookup
                // result, keyed by the text passed to the constructor; later reads return that
                // result without another lookup.
                if (!loaded)  {
					this.loaded = true;
					this.DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
        public LocalizedCategoryAttribute(string category)
            : base(category) {
        }

        protected override string GetLocalizedString(string value) {
            return SR.GetString(value);
        }
    }
}
