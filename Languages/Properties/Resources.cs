using System.Drawing;
using System.Resources;

namespace Languages.Properties {
    /// <summary>
    /// The tool's own resources, from Resources.resx.
    /// </summary>
    internal static class Resources {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if(object.ReferenceEquals(resourceMan, null))
                    resourceMan = new ResourceManager("Languages.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// The translation service's web site, opened from its logo.
        /// </summary>
        internal static string BingLink {
            get { return ResourceManager.GetString("BingLink"); }
        }

        internal static Bitmap Logo_63x23_Dark {
            get { return (Bitmap)ResourceManager.GetObject("Logo_63x23_Dark"); }
        }
    }
}
