/*
 * Looks up strings by name in the embedded strings resource of the assembly that contains SR,
 * creating one shared ResourceManager on first use. Optional arguments are passed to
 * String.Format.
 */
namespace Infragistics.WebUI.Design {
    using System;
    using System.Resources;
    using System.Reflection;
    using System.Globalization;
    
    internal sealed class SR {
        private static SR loader = null;
        
        private ResourceManager resources = null;
        
        private SR() {
            string resPath = "Infragistics.WebUI.Design.strings";
            resources = new ResourceManager(resPath, this.GetType().Assembly);
        }
        
        private static SR GetLoader() {
            if (loader==null) {
                Type type = typeof(SR);
                // The null test is repeated while the lock on typeof(SR) is held, so threads
                // racing on first use create a single loader.
                System.Threading.Monitor.Enter(type);
                try {
                    if (loader==null) 
						loader = new SR();
                }
                finally {
                    System.Threading.Monitor.Exit(type);
                }
            }
            return loader;
        }
        
        public static string GetString(string name) {
            return GetString(null, name);
        }
        
        public static string GetString(string name, params object[] args) {
            return GetString(null, name, args);
        }
        
        public static string GetString(CultureInfo culture, string name) {
			return GetString(culture, name, null);
        }
        
        /// <summary>
        /// A null culture makes ResourceManager use the current UI culture. Formatting happens only
        /// when at least one argument is given, so a resource containing braces is returned
        /// unchanged when no arguments are passed.
        /// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = GetLoader();
            if (sys==null)
                return null;
            string res = sys.resources.GetString(name, culture);
            if (args!=null && args.Length>0)
                res=String.Format(res, args);
            return res;
        }
    }
}
