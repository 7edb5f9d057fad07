namespace Bellalin.Mobile.Presentation.Details.ViewModels.Header {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ProductDetailsHeaderStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ProductDetailsHeaderStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.Presentation.Details.ViewModels.Header.ProductDetailsHeaderStrings", typeof(ProductDetailsHeaderStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Active {
            get { return ResourceManager.GetString("Active", resourceCulture); }
        }

        public static string ExpiringSoon {
            get { return ResourceManager.GetString("ExpiringSoon", resourceCulture); }
        }

        public static string ExpiringToday {
            get { return ResourceManager.GetString("ExpiringToday", resourceCulture); }
        }

        public static string Expired {
            get { return ResourceManager.GetString("Expired", resourceCulture); }
        }

        public static string RenewalDueSoon {
            get { return ResourceManager.GetString("RenewalDueSoon", resourceCulture); }
        }

        public static string RenewToday {
            get { return ResourceManager.GetString("RenewToday", resourceCulture); }
        }

        public static string ReadyToRenew {
            get { return ResourceManager.GetString("ReadyToRenew", resourceCulture); }
        }

        public static string ActionNeeded {
            get { return ResourceManager.GetString("ActionNeeded", resourceCulture); }
        }
    }
}
