#pragma warning disable 1591

namespace SolsaVia.Droid {
    
    
    /// <summary>
    ///  Resource Container
    ///  All resources are defined here so we can access them consistently in code
    /// </summary>
    public partial class Resource {
        
        public partial class Drawable {
            
            static Drawable() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
        
        public class Font {
            
            // aapt resource value: 0x7f090000
            public const int black = 2131296256;
            
            // aapt resource value: 0x7f090001
            public const int bold = 2131296257;
            
            // aapt resource value: 0x7f090002
            public const int extralight = 2131296258;
            
            // aapt resource value: 0x7f090003
            public const int light = 2131296259;
            
            // aapt resource value: 0x7f090004
            public const int regular = 2131296260;
            
            // aapt resource value: 0x7f090005
            public const int semibold = 2131296261;
            
            // aapt resource value: 0x7f090006
            public const int sourcesanspro_black = 2131296262;
            
            // aapt resource value: 0x7f090007
            public const int sourcesanspro_blackit = 2131296263;
            
            // aapt resource value: 0x7f090008
            public const int sourcesanspro_bold = 2131296264;
            
            // aapt resource value: 0x7f090009
            public const int sourcesanspro_boldit = 2131296265;
            
            // aapt resource value: 0x7f09000a
            public const int sourcesanspro_extralight = 2131296266;
            
            // aapt resource value: 0x7f09000b
            public const int sourcesanspro_extralightit = 2131296267;
            
            // aapt resource value: 0x7f09000c
            public const int sourcesanspro_it = 2131296268;
            
            // aapt resource value: 0x7f09000d
            public const int sourcesanspro_light = 2131296269;
            
            // aapt resource value: 0x7f09000e
            public const int sourcesanspro_lightit = 2131296270;
            
            // aapt resource value: 0x7f09000f
            public const int sourcesanspro_regular = 2131296271;
            
            // aapt resource value: 0x7f090010
            public const int sourcesanspro_semibold = 2131296272;
            
            // aapt resource value: 0x7f090011
            public const int sourcesanspro_semiboldit = 2131296273;
            
            static Font() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Font() {
            }
        }
    }
}
#pragma warning restore 1591
