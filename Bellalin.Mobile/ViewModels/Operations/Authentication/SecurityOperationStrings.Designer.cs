namespace Bellalin.Mobile.ViewModels.Operations.Authentication {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SecurityOperationStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SecurityOperationStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Operations.Authentication.SecurityOperationStrings", typeof(SecurityOperationStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string NotNow {
            get {
                return ResourceManager.GetString("NotNow", resourceCulture);
            }
        }
        
        public static string SetupBiometricsBody {
            get {
                return ResourceManager.GetString("SetupBiometricsBody", resourceCulture);
            }
        }
        
        public static string SetupBiometricsAccept {
            get {
                return ResourceManager.GetString("SetupBiometricsAccept", resourceCulture);
            }
        }
        
        public static string PushOnboardingHeading {
            get {
                return ResourceManager.GetString("PushOnboardingHeading", resourceCulture);
            }
        }
        
        public static string PushOnboardingBody {
            get {
                return ResourceManager.GetString("PushOnboardingBody", resourceCulture);
            }
        }
        
        public static string PushOnboardingAllow {
            get {
                return ResourceManager.GetString("PushOnboardingAllow", resourceCulture);
            }
        }
        
        public static string ToggleBiometricsBody {
            get {
                return ResourceManager.GetString("ToggleBiometricsBody", resourceCulture);
            }
        }
        
        public static string DevicesHeading {
            get {
                return ResourceManager.GetString("DevicesHeading", resourceCulture);
            }
        }
        
        public static string DevicesLoading {
            get {
                return ResourceManager.GetString("DevicesLoading", resourceCulture);
            }
        }
        
        public static string DevicesLoadFailed {
            get {
                return ResourceManager.GetString("DevicesLoadFailed", resourceCulture);
            }
        }
        
        public static string ThisDevice {
            get {
                return ResourceManager.GetString("ThisDevice", resourceCulture);
            }
        }
        
        public static string LastUsedFormat {
            get {
                return ResourceManager.GetString("LastUsedFormat", resourceCulture);
            }
        }
        
        public static string RemoveThisDevice {
            get {
                return ResourceManager.GetString("RemoveThisDevice", resourceCulture);
            }
        }
    }
}
