// Stand-in of MvvmCross (small working replacement): what the presenter puts in an activity's Intent.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// The extras of an Intent the presenter builds: the key of the view model instance in
    /// IMvxChildViewModelCache, the view model type (assembly-qualified name, used when the
    /// instance is not there) and the request's presentation values (a Bundle of strings).
    /// </summary>
    public static class MvxIntentExtras
    {
        public const string ViewModelInstanceKey = "MvxViewModelInstanceKey";
        public const string ViewModelTypeKey = "MvxViewModelType";
        public const string PresentationValuesKey = "MvxPresentationValues";

        public static Bundle ToBundle(IDictionary<string, string> values)
        {
            var bundle = new Bundle();
            if (values != null)
                foreach (var pair in values)
                    bundle.PutString(pair.Key, pair.Value);
            return bundle;
        }

        /// <summary>The presentation values an Intent carries (empty when none).</summary>
        public static IDictionary<string, string> GetPresentationValues(Intent intent)
        {
            var values = new Dictionary<string, string>();
            var bundle = intent?.GetBundleExtra(PresentationValuesKey);
            if (bundle != null)
                foreach (var key in bundle.KeySet())
                    values[key] = bundle.GetString(key);
            return values;
        }
    }
}
