using Android.OS;
using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.Components.Environment.Droid
{
    /// <summary>An Android phone; the OS major version is the major part of Build.VERSION.Release.</summary>
    public class DroidDeviceInfo : IDeviceInfo
    {
        public Platform Platform => Platform.Android;

        public int OsMajorVersion
        {
            get
            {
                var release = Build.VERSION.Release ?? string.Empty;
                var dot = release.IndexOf('.');
                return int.TryParse(dot < 0 ? release : release.Substring(0, dot), out var major) ? major : 0;
            }
        }

        public DeviceIdiom DeviceIdiom => DeviceIdiom.Phone;
    }
}
