// Stand-in of android.R, Xamarin's Android.Resource (host stand-in, plain): the platform's own
// resource ids that code names.
namespace Android
{
    /// <summary>
    /// Platform resource ids as integer constants, grouped by kind into nested classes. This stub
    /// declares only a few of the ids that Mono.Android's Android.Resource carries.
    /// </summary>
    public sealed class Resource
    {
        Resource()
        {
        }

        public sealed class Attribute
        {
            public const int SelectableItemBackground = 16843534;
            public const int SelectableItemBackgroundBorderless = 16843868;
            public const int TextColorPrimary = 16842806;
            public const int ColorAccent = 16843829;
            public const int ColorPrimary = 16843827;
            public const int StateChecked = 16842912;
            public const int StateEnabled = 16842910;
            public const int StatePressed = 16842919;
            public const int StateSelected = 16842913;
        }

        public sealed class Color
        {
            public const int White = 17170443;
            public const int Black = 17170444;
            public const int Transparent = 17170445;
            public const int DarkerGray = 17170432;
        }

        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Empty = 16908292;
            public const int Home = 16908332;
            public const int List = 16908298;
            public const int Message = 16908299;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int Title = 16908310;
            public const int Icon = 16908294;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleListItem2 = 17367044;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public sealed class String
        {
            public const int Cancel = 17039360;
            public const int Ok = 17039370;
            public const int Yes = 17039379;
            public const int No = 17039369;
        }

        public sealed class Style
        {
            public const int ThemeTranslucentNoTitleBar = 16973840;
        }
    }
}
