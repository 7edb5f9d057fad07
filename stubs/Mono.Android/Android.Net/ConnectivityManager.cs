// Stand-in of android.net.ConnectivityManager and NetworkInfo (host stand-in, plain): the host is
// on line unless it says otherwise (ConnectivityManager.Connected).
using Android.Runtime;

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
        Ethernet = 9,
    }

    [Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
    public class ConnectivityManager : Java.Lang.Object
    {
        internal static readonly ConnectivityManager Instance = new ConnectivityManager();

        /// <summary>Whether the device is on line (stand-in addition; default true).</summary>
        public static bool Connected { get; set; } = true;

        protected ConnectivityManager()
        {
        }

        public NetworkInfo ActiveNetworkInfo => Connected ? new NetworkInfo() : null;
    }

    [Register("android/net/NetworkInfo", DoNotGenerateAcw = true)]
    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        public bool IsConnected => ConnectivityManager.Connected;

        public bool IsConnectedOrConnecting => IsConnected;

        public bool IsAvailable => IsConnected;

        public ConnectivityType Type => ConnectivityType.Wifi;
    }
}
