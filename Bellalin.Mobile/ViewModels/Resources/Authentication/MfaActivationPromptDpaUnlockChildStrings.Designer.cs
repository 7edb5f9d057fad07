namespace Bellalin.Mobile.ViewModels.Resources.Authentication {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MfaActivationPromptDpaUnlockChildStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal MfaActivationPromptDpaUnlockChildStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Authentication.MfaActivationPromptDpaUnlockChildStrings", typeof(MfaActivationPromptDpaUnlockChildStrings).Assembly);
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

        public static string Body {
            get { return ResourceManager.GetString("Body", resourceCulture); }
        }

        public static string SetUp {
            get { return ResourceManager.GetString("SetUp", resourceCulture); }
        }

        public static string ReturnToDashboard {
            get { return ResourceManager.GetString("ReturnToDashboard", resourceCulture); }
        }
    }
}
