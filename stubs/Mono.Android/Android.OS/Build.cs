// Stand-in of android.os.Build (host stand-in, plain): a fixed emulated device on API level 33.
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1,
        Kitkat = 19,
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
        UpsideDownCake = 34,
    }

    [Register("android/os/Build", DoNotGenerateAcw = true)]
    public class Build : Java.Lang.Object
    {
        public static string Manufacturer => "HostRunner";
        public static string Brand => "host";
        public static string Model => "Host Runner Device";
        public static string Device => "hostrunner";
        public static string Product => "hostrunner";
        public static string Hardware => "host";
        public static string Fingerprint => "host/hostrunner/hostrunner:13/TQ1A/1:user/release-keys";
        public static string Serial => "unknown";
        public static string Id => "TQ1A";

        public class VERSION
        {
            /// <summary>
            /// SdkInt is always Tiramisu here, while Android reports the running device's API
            /// level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
            public static string Sdk => "33";
            public static string Codename => "REL";
            public static string Incremental => "1";
        }
    }
}
