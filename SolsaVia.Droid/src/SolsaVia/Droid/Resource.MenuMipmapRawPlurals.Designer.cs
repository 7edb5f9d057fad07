#pragma warning disable 1591

namespace SolsaVia.Droid {
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		public partial class Layout {
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {

			// aapt resource value: 0x7f0e0000
			public const int close = 2131623936;

			// aapt resource value: 0x7f0e0001
			public const int close_menu = 2131623937;

			// aapt resource value: 0x7f0e0002
			public const int close_white = 2131623938;

			// aapt resource value: 0x7f0e0003
			public const int nav_hub = 2131623939;

			// aapt resource value: 0x7f0e0004
			public const int onfido_country_selection = 2131623940;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}

		public partial class Mipmap {
			
			// aapt resource value: 0x7f0f0000
			public const int app_icon = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int app_icon_round = 2131689473;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}

		public partial class Raw {

			// aapt resource value: 0x7f110000
			public const int onfido_avc_persistent_recorder_surface_unsupported_devices = 2131820544;
			
			// aapt resource value: 0x7f110002
			public const int onfido_country_codes_alpha2_3_mapping = 2131820546;
			
			// aapt resource value: 0x7f110001
			public const int onfido_country_code_native_name_map = 2131820545;
			
			// aapt resource value: 0x7f110003
			public const int onfido_licenses = 2131820547;
			
			// aapt resource value: 0x7f110004
			public const int onfido_licenses_apache2_0 = 2131820548;
			
			// aapt resource value: 0x7f110005
			public const int onfido_licenses_bsd = 2131820549;
			
			// aapt resource value: 0x7f110006
			public const int onfido_licenses_mit = 2131820550;
			
			// aapt resource value: 0x7f110007
			public const int onfido_supported_documents = 2131820551;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}

		public partial class Plurals {

			// aapt resource value: 0x7f100000
			public const int mtrl_badge_content_description = 2131755008;
			
			static Plurals() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals() {
			}
		}
	}
}
#pragma warning restore 1591
