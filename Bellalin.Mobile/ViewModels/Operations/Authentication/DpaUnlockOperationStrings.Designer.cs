namespace Bellalin.Mobile.ViewModels.Operations.Authentication {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DpaUnlockOperationStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DpaUnlockOperationStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Operations.Authentication.DpaUnlockOperationStrings", typeof(DpaUnlockOperationStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string OptionsHeader {
            get { return ResourceManager.GetString("OptionsHeader", resourceCulture); }
        }

        public static string OptionsDescription {
            get { return ResourceManager.GetString("OptionsDescription", resourceCulture); }
        }

        public static string OptionsChoose {
            get { return ResourceManager.GetString("OptionsChoose", resourceCulture); }
        }

        public static string PhotoOptionTitle {
            get { return ResourceManager.GetString("PhotoOptionTitle", resourceCulture); }
        }

        public static string PhotoOptionDescription {
            get { return ResourceManager.GetString("PhotoOptionDescription", resourceCulture); }
        }

        public static string PhotoOptionAction {
            get { return ResourceManager.GetString("PhotoOptionAction", resourceCulture); }
        }

        public static string QuestionsOptionTitle {
            get { return ResourceManager.GetString("QuestionsOptionTitle", resourceCulture); }
        }

        public static string QuestionsOptionDescription {
            get { return ResourceManager.GetString("QuestionsOptionDescription", resourceCulture); }
        }

        public static string QuestionsOptionAction {
            get { return ResourceManager.GetString("QuestionsOptionAction", resourceCulture); }
        }

        public static string PhotoOptionsHeader {
            get { return ResourceManager.GetString("PhotoOptionsHeader", resourceCulture); }
        }

        public static string PhotoOptionsDescription {
            get { return ResourceManager.GetString("PhotoOptionsDescription", resourceCulture); }
        }

        public static string Passport {
            get { return ResourceManager.GetString("Passport", resourceCulture); }
        }

        public static string DriversLicense {
            get { return ResourceManager.GetString("DriversLicense", resourceCulture); }
        }

        public static string DocumentPhotoTitle {
            get { return ResourceManager.GetString("DocumentPhotoTitle", resourceCulture); }
        }

        public static string SelfiePhotoTitle {
            get { return ResourceManager.GetString("SelfiePhotoTitle", resourceCulture); }
        }
    }
}
