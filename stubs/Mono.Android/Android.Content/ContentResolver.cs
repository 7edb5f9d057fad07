// Stand-in of android.content.ContentResolver (host stand-in, plain): no content providers.
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        protected ContentResolver()
        {
        }
    }
}
