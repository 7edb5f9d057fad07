namespace Bellalin.Mobile.ViewModels.Resources.Products.Claim {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class HomeClaimChildStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal HomeClaimChildStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Products.Claim.HomeClaimChildStrings", typeof(HomeClaimChildStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string CallTitle {
            get { return ResourceManager.GetString("CallTitle", resourceCulture); }
        }

        public static string HomeInsurance {
            get { return ResourceManager.GetString("HomeInsurance", resourceCulture); }
        }

        public static string HomeInsuranceNumber {
            get { return ResourceManager.GetString("HomeInsuranceNumber", resourceCulture); }
        }

        public static string EmergencyCover {
            get { return ResourceManager.GetString("EmergencyCover", resourceCulture); }
        }

        public static string EmergencyCoverNumber {
            get { return ResourceManager.GetString("EmergencyCoverNumber", resourceCulture); }
        }

        public static string CallFormat {
            get { return ResourceManager.GetString("CallFormat", resourceCulture); }
        }

        public static string LinesOpen {
            get { return ResourceManager.GetString("LinesOpen", resourceCulture); }
        }

        public static string OnlineTitle {
            get { return ResourceManager.GetString("OnlineTitle", resourceCulture); }
        }

        public static string OnlineDescription {
            get { return ResourceManager.GetString("OnlineDescription", resourceCulture); }
        }

        public static string OnlineAction {
            get { return ResourceManager.GetString("OnlineAction", resourceCulture); }
        }

        public static string DataNotice {
            get { return ResourceManager.GetString("DataNotice", resourceCulture); }
        }

        public static string DataNoticeAction {
            get { return ResourceManager.GetString("DataNoticeAction", resourceCulture); }
        }
    }
}
