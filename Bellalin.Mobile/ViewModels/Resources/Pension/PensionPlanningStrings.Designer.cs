namespace Bellalin.Mobile.ViewModels.Resources.Pension {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PensionPlanningStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PensionPlanningStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Pension.PensionPlanningStrings", typeof(PensionPlanningStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string SelectedRetirementAgeHeader {
            get { return ResourceManager.GetString("SelectedRetirementAgeHeader", resourceCulture); }
        }

        public static string RetirementAgeUnavailable {
            get { return ResourceManager.GetString("RetirementAgeUnavailable", resourceCulture); }
        }

        public static string RetirementAgeLabel {
            get { return ResourceManager.GetString("RetirementAgeLabel", resourceCulture); }
        }

        public static string RetirementDateLabel {
            get { return ResourceManager.GetString("RetirementDateLabel", resourceCulture); }
        }

        public static string ChangeRetirementAge {
            get { return ResourceManager.GetString("ChangeRetirementAge", resourceCulture); }
        }

        public static string RetirementForecaster {
            get { return ResourceManager.GetString("RetirementForecaster", resourceCulture); }
        }

        public static string RetirementAgeCallUs {
            get { return ResourceManager.GetString("RetirementAgeCallUs", resourceCulture); }
        }

        public static string NewRetirementAge {
            get { return ResourceManager.GetString("NewRetirementAge", resourceCulture); }
        }

        public static string CurrentRetirementAgeFormat {
            get { return ResourceManager.GetString("CurrentRetirementAgeFormat", resourceCulture); }
        }

        public static string RetirementAgeRangeFormat {
            get { return ResourceManager.GetString("RetirementAgeRangeFormat", resourceCulture); }
        }

        public static string ConfirmRetirementAge {
            get { return ResourceManager.GetString("ConfirmRetirementAge", resourceCulture); }
        }

        public static string RetirementAgeNeedHelp {
            get { return ResourceManager.GetString("RetirementAgeNeedHelp", resourceCulture); }
        }

        public static string RetirementAgeRequired {
            get { return ResourceManager.GetString("RetirementAgeRequired", resourceCulture); }
        }

        public static string RetirementAgeOutOfRangeFormat {
            get { return ResourceManager.GetString("RetirementAgeOutOfRangeFormat", resourceCulture); }
        }

        public static string RetirementAgeChangeFailed {
            get { return ResourceManager.GetString("RetirementAgeChangeFailed", resourceCulture); }
        }

        public static string RetirementAgeChangedTitle {
            get { return ResourceManager.GetString("RetirementAgeChangedTitle", resourceCulture); }
        }

        public static string RetirementDateFormat {
            get { return ResourceManager.GetString("RetirementDateFormat", resourceCulture); }
        }

        public static string Done {
            get { return ResourceManager.GetString("Done", resourceCulture); }
        }

        public static string ManageYourBeneficiaries {
            get { return ResourceManager.GetString("ManageYourBeneficiaries", resourceCulture); }
        }

        public static string FutureHeader {
            get { return ResourceManager.GetString("FutureHeader", resourceCulture); }
        }

        public static string FutureBody {
            get { return ResourceManager.GetString("FutureBody", resourceCulture); }
        }

        public static string FutureOptionIncome {
            get { return ResourceManager.GetString("FutureOptionIncome", resourceCulture); }
        }

        public static string FutureOptionAnnuity {
            get { return ResourceManager.GetString("FutureOptionAnnuity", resourceCulture); }
        }

        public static string FutureOptionLumpSum {
            get { return ResourceManager.GetString("FutureOptionLumpSum", resourceCulture); }
        }

        public static string LaunchForecaster {
            get { return ResourceManager.GetString("LaunchForecaster", resourceCulture); }
        }

        public static string MoreFromHeaderFormat {
            get { return ResourceManager.GetString("MoreFromHeaderFormat", resourceCulture); }
        }

        public static string MoreFromStatements {
            get { return ResourceManager.GetString("MoreFromStatements", resourceCulture); }
        }

        public static string MoreFromDetails {
            get { return ResourceManager.GetString("MoreFromDetails", resourceCulture); }
        }

        public static string MoreFromContributions {
            get { return ResourceManager.GetString("MoreFromContributions", resourceCulture); }
        }

        public static string MoreFromAction {
            get { return ResourceManager.GetString("MoreFromAction", resourceCulture); }
        }

        public static string GuidanceHeader {
            get { return ResourceManager.GetString("GuidanceHeader", resourceCulture); }
        }

        public static string GuidanceBody {
            get { return ResourceManager.GetString("GuidanceBody", resourceCulture); }
        }

        public static string GuidanceAction {
            get { return ResourceManager.GetString("GuidanceAction", resourceCulture); }
        }
    }
}
