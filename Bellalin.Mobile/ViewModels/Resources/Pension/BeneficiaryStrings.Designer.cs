namespace Bellalin.Mobile.ViewModels.Resources.Pension {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class BeneficiaryStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal BeneficiaryStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Pension.BeneficiaryStrings", typeof(BeneficiaryStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Ok {
            get { return ResourceManager.GetString("Ok", resourceCulture); }
        }

        public static string ExitTitle {
            get { return ResourceManager.GetString("ExitTitle", resourceCulture); }
        }

        public static string ExitMessage {
            get { return ResourceManager.GetString("ExitMessage", resourceCulture); }
        }

        public static string Leave {
            get { return ResourceManager.GetString("Leave", resourceCulture); }
        }

        public static string Stay {
            get { return ResourceManager.GetString("Stay", resourceCulture); }
        }

        public static string RelationshipShareFormat {
            get { return ResourceManager.GetString("RelationshipShareFormat", resourceCulture); }
        }

        public static string EditFormat {
            get { return ResourceManager.GetString("EditFormat", resourceCulture); }
        }

        public static string RemoveFormat {
            get { return ResourceManager.GetString("RemoveFormat", resourceCulture); }
        }

        public static string RemoveTitleFormat {
            get { return ResourceManager.GetString("RemoveTitleFormat", resourceCulture); }
        }

        public static string RemoveMessage {
            get { return ResourceManager.GetString("RemoveMessage", resourceCulture); }
        }

        public static string Remove {
            get { return ResourceManager.GetString("Remove", resourceCulture); }
        }

        public static string Cancel {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        public static string NoBeneficiaries {
            get { return ResourceManager.GetString("NoBeneficiaries", resourceCulture); }
        }

        public static string TotalFormat {
            get { return ResourceManager.GetString("TotalFormat", resourceCulture); }
        }

        public static string AddBeneficiary {
            get { return ResourceManager.GetString("AddBeneficiary", resourceCulture); }
        }

        public static string Continue {
            get { return ResourceManager.GetString("Continue", resourceCulture); }
        }

        public static string CallUs {
            get { return ResourceManager.GetString("CallUs", resourceCulture); }
        }

        public static string LimitTitle {
            get { return ResourceManager.GetString("LimitTitle", resourceCulture); }
        }

        public static string LimitMessageFormat {
            get { return ResourceManager.GetString("LimitMessageFormat", resourceCulture); }
        }

        public static string SharesTitle {
            get { return ResourceManager.GetString("SharesTitle", resourceCulture); }
        }

        public static string SharesMessageFormat {
            get { return ResourceManager.GetString("SharesMessageFormat", resourceCulture); }
        }

        public static string Title {
            get { return ResourceManager.GetString("Title", resourceCulture); }
        }

        public static string Choose {
            get { return ResourceManager.GetString("Choose", resourceCulture); }
        }

        public static string FirstName {
            get { return ResourceManager.GetString("FirstName", resourceCulture); }
        }

        public static string LastName {
            get { return ResourceManager.GetString("LastName", resourceCulture); }
        }

        public static string Relationship {
            get { return ResourceManager.GetString("Relationship", resourceCulture); }
        }

        public static string DateOfBirth {
            get { return ResourceManager.GetString("DateOfBirth", resourceCulture); }
        }

        public static string DateOfBirthPlaceholder {
            get { return ResourceManager.GetString("DateOfBirthPlaceholder", resourceCulture); }
        }

        public static string Share {
            get { return ResourceManager.GetString("Share", resourceCulture); }
        }

        public static string Save {
            get { return ResourceManager.GetString("Save", resourceCulture); }
        }

        public static string FirstNameRequired {
            get { return ResourceManager.GetString("FirstNameRequired", resourceCulture); }
        }

        public static string LastNameRequired {
            get { return ResourceManager.GetString("LastNameRequired", resourceCulture); }
        }

        public static string DateOfBirthInvalid {
            get { return ResourceManager.GetString("DateOfBirthInvalid", resourceCulture); }
        }

        public static string ShareInvalid {
            get { return ResourceManager.GetString("ShareInvalid", resourceCulture); }
        }

        public static string RelationshipRequired {
            get { return ResourceManager.GetString("RelationshipRequired", resourceCulture); }
        }

        public static string ReviewTitle {
            get { return ResourceManager.GetString("ReviewTitle", resourceCulture); }
        }

        public static string Submit {
            get { return ResourceManager.GetString("Submit", resourceCulture); }
        }

        public static string Saving {
            get { return ResourceManager.GetString("Saving", resourceCulture); }
        }

        public static string SubmitFailedTitle {
            get { return ResourceManager.GetString("SubmitFailedTitle", resourceCulture); }
        }

        public static string SubmitFailedMessage {
            get { return ResourceManager.GetString("SubmitFailedMessage", resourceCulture); }
        }

        public static string SuccessTitle {
            get { return ResourceManager.GetString("SuccessTitle", resourceCulture); }
        }

        public static string SuccessMessage {
            get { return ResourceManager.GetString("SuccessMessage", resourceCulture); }
        }

        public static string Done {
            get { return ResourceManager.GetString("Done", resourceCulture); }
        }
    }
}
