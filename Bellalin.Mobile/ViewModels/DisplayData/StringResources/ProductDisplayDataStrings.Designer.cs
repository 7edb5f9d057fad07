namespace Bellalin.Mobile.ViewModels.DisplayData.StringResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ProductDisplayDataStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProductDisplayDataStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.DisplayData.StringResources.ProductDisplayDataStrings", typeof(ProductDisplayDataStrings).Assembly);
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

        public static string ButtonGoOnline {
            get {
                return ResourceManager.GetString("ButtonGoOnline", resourceCulture);
            }
        }

        public static string MessageLocked {
            get {
                return ResourceManager.GetString("MessageLocked", resourceCulture);
            }
        }

        public static string ButtonUnlock {
            get {
                return ResourceManager.GetString("ButtonUnlock", resourceCulture);
            }
        }

        public static string MessageLockedPhotoBeingChecked {
            get {
                return ResourceManager.GetString("MessageLockedPhotoBeingChecked", resourceCulture);
            }
        }

        public static string MessageUnsupportedProducts {
            get {
                return ResourceManager.GetString("MessageUnsupportedProducts", resourceCulture);
            }
        }

        public static string ValueFormatAdditionalVehicle {
            get {
                return ResourceManager.GetString("ValueFormatAdditionalVehicle", resourceCulture);
            }
        }

        public static string ValueFormatAdditionalVehicles {
            get {
                return ResourceManager.GetString("ValueFormatAdditionalVehicles", resourceCulture);
            }
        }

        public static string ValueFormatSingleVehicle {
            get {
                return ResourceManager.GetString("ValueFormatSingleVehicle", resourceCulture);
            }
        }

        public static string YourProducts {
            get {
                return ResourceManager.GetString("YourProducts", resourceCulture);
            }
        }

        public static string ButtonContactUs {
            get {
                return ResourceManager.GetString("ButtonContactUs", resourceCulture);
            }
        }

        public static string ButtonRenew {
            get {
                return ResourceManager.GetString("ButtonRenew", resourceCulture);
            }
        }

        public static string ButtonViewRenewal {
            get {
                return ResourceManager.GetString("ButtonViewRenewal", resourceCulture);
            }
        }

        public static string ButtonCall {
            get {
                return ResourceManager.GetString("ButtonCall", resourceCulture);
            }
        }

        public static string ButtonManageOnline {
            get {
                return ResourceManager.GetString("ButtonManageOnline", resourceCulture);
            }
        }
    }
}
