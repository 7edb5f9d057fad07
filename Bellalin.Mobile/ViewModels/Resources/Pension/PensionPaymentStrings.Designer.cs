namespace Bellalin.Mobile.ViewModels.Resources.Pension {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class PensionPaymentStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PensionPaymentStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Bellalin.Mobile.ViewModels.Resources.Pension.PensionPaymentStrings", typeof(PensionPaymentStrings).Assembly);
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

        public static string SinglePaymentHeader {
            get { return ResourceManager.GetString("SinglePaymentHeader", resourceCulture); }
        }

        public static string SinglePaymentOnlineBody {
            get { return ResourceManager.GetString("SinglePaymentOnlineBody", resourceCulture); }
        }

        public static string SinglePaymentInAppBody {
            get { return ResourceManager.GetString("SinglePaymentInAppBody", resourceCulture); }
        }

        public static string SinglePaymentMyMoneyBody {
            get { return ResourceManager.GetString("SinglePaymentMyMoneyBody", resourceCulture); }
        }

        public static string SinglePaymentUnisureBody {
            get { return ResourceManager.GetString("SinglePaymentUnisureBody", resourceCulture); }
        }

        public static string PaymentTypesNotAccepted {
            get { return ResourceManager.GetString("PaymentTypesNotAccepted", resourceCulture); }
        }

        public static string PaymentTypesNotAcceptedMessage {
            get { return ResourceManager.GetString("PaymentTypesNotAcceptedMessage", resourceCulture); }
        }

        public static string YourPensionAndRetirement {
            get { return ResourceManager.GetString("YourPensionAndRetirement", resourceCulture); }
        }
    }
}
