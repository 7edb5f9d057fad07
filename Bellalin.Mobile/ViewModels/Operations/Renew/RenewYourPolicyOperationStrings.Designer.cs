namespace Bellalin.Mobile.ViewModels.Operations.Renew {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class RenewYourPolicyOperationStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RenewYourPolicyOperationStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Operations.Renew.RenewYourPolicyOperationStrings", typeof(RenewYourPolicyOperationStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Header {
            get { return ResourceManager.GetString("Header", resourceCulture); }
        }

        public static string SubHeaderFormat {
            get { return ResourceManager.GetString("SubHeaderFormat", resourceCulture); }
        }

        public static string NotReadySubHeader {
            get { return ResourceManager.GetString("NotReadySubHeader", resourceCulture); }
        }

        public static string RenewalDate {
            get { return ResourceManager.GetString("RenewalDate", resourceCulture); }
        }

        public static string NewPrice {
            get { return ResourceManager.GetString("NewPrice", resourceCulture); }
        }

        public static string CurrentPrice {
            get { return ResourceManager.GetString("CurrentPrice", resourceCulture); }
        }

        public static string QuoteReference {
            get { return ResourceManager.GetString("QuoteReference", resourceCulture); }
        }

        public static string MonthlyPriceFormat {
            get { return ResourceManager.GetString("MonthlyPriceFormat", resourceCulture); }
        }

        public static string AnnualPriceFormat {
            get { return ResourceManager.GetString("AnnualPriceFormat", resourceCulture); }
        }

        public static string AutomatedDecision {
            get { return ResourceManager.GetString("AutomatedDecision", resourceCulture); }
        }

        public static string AutomatedDecisionOnline {
            get { return ResourceManager.GetString("AutomatedDecisionOnline", resourceCulture); }
        }

        public static string AutomatedDecisionPathFormat {
            get { return ResourceManager.GetString("AutomatedDecisionPathFormat", resourceCulture); }
        }

        public static string BeginRenewal {
            get { return ResourceManager.GetString("BeginRenewal", resourceCulture); }
        }

        public static string RenewalDocuments {
            get { return ResourceManager.GetString("RenewalDocuments", resourceCulture); }
        }
    }
}
