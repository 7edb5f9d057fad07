/*
 * Reports whether the active network is connected, reading it fresh from ConnectivityManager on
 * each access.
 */
using Android.Net;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Connectivity.Droid
{
    /// <summary>Whether the device has a network connection (ConnectivityManager's active network).</summary>
    public class DroidConnectionChecker
    {
        public bool IsConnected
        {
            get
            {
                var manager = (ConnectivityManager)AndroidApp.Context.GetSystemService(Android.Content.Context.ConnectivityService);
                // A missing manager or no active network both give false.
                return manager?.ActiveNetworkInfo?.IsConnected ?? false;
            }
        }
    }
}
