namespace Bellalin.Mobile.ViewModels.Support.Products.Details.Status {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ProductDetailsStatusStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ProductDetailsStatusStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Support.Products.Details.Status.ProductDetailsStatusStrings", typeof(ProductDetailsStatusStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string StartDateFormat {
            get { return ResourceManager.GetString("StartDateFormat", resourceCulture); }
        }

        public static string EndDateFormat {
            get { return ResourceManager.GetString("EndDateFormat", resourceCulture); }
        }

        public static string Renew {
            get { return ResourceManager.GetString("Renew", resourceCulture); }
        }

        public static string ExpiresTitle {
            get { return ResourceManager.GetString("ExpiresTitle", resourceCulture); }
        }

        public static string ExpiresMessageFormat {
            get { return ResourceManager.GetString("ExpiresMessageFormat", resourceCulture); }
        }

        public static string ExpiredMessageFormat {
            get { return ResourceManager.GetString("ExpiredMessageFormat", resourceCulture); }
        }

        public static string RenewalTitle {
            get { return ResourceManager.GetString("RenewalTitle", resourceCulture); }
        }

        public static string RenewalMessageFormat {
            get { return ResourceManager.GetString("RenewalMessageFormat", resourceCulture); }
        }

        public static string RenewalSoonMessageFormat {
            get { return ResourceManager.GetString("RenewalSoonMessageFormat", resourceCulture); }
        }
    }
}
