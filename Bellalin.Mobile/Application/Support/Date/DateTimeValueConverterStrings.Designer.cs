namespace Bellalin.Mobile.Application.Support.Date {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DateTimeValueConverterStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DateTimeValueConverterStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bellalin.Mobile.Application.Support.Date.DateTimeValueConverterStrings", typeof(DateTimeValueConverterStrings).Assembly);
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

        public static string ISO8601Date {
            get {
                return ResourceManager.GetString("ISO8601Date", resourceCulture);
            }
        }

        public static string LongDate {
            get {
                return ResourceManager.GetString("LongDate", resourceCulture);
            }
        }

        public static string MTAEffectiveChangeMonth {
            get {
                return ResourceManager.GetString("MTAEffectiveChangeMonth", resourceCulture);
            }
        }

        public static string ShortDateFormatString {
            get {
                return ResourceManager.GetString("ShortDateFormatString", resourceCulture);
            }
        }
    }
}
