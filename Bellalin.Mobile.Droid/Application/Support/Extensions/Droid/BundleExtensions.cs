using Android.OS;

namespace Bellalin.Mobile.Application.Support.Extensions.Droid
{
    public static class BundleExtensions
    {
        /// <summary>The string saved under key; false (value null) when the bundle is null or has none.</summary>
        public static bool TryGetString(this Bundle bundle, string key, out string value)
        {
            value = null;
            if (bundle == null || key == null || !bundle.ContainsKey(key))
                return false;
            value = bundle.GetString(key);
            return value != null;
        }
    }
}
