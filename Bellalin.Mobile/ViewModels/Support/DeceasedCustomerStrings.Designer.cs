namespace Bellalin.Mobile.ViewModels.Support {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DeceasedCustomerStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DeceasedCustomerStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Support.DeceasedCustomerStrings", typeof(DeceasedCustomerStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Title {
            get { return ResourceManager.GetString("Title", resourceCulture); }
        }

        public static string Introduction {
            get { return ResourceManager.GetString("Introduction", resourceCulture); }
        }

        public static string CallUsReason0 {
            get { return ResourceManager.GetString("CallUsReason0", resourceCulture); }
        }

        public static string CallUsReason1 {
            get { return ResourceManager.GetString("CallUsReason1", resourceCulture); }
        }

        public static string CallUsReason0Number {
            get { return ResourceManager.GetString("CallUsReason0Number", resourceCulture); }
        }

        public static string CallUsReason1Number {
            get { return ResourceManager.GetString("CallUsReason1Number", resourceCulture); }
        }

        public static string LinesOpen {
            get { return ResourceManager.GetString("LinesOpen", resourceCulture); }
        }

        public static string GuidanceLink {
            get { return ResourceManager.GetString("GuidanceLink", resourceCulture); }
        }

        public static string GuidancePath {
            get { return ResourceManager.GetString("GuidancePath", resourceCulture); }
        }
    }
}
