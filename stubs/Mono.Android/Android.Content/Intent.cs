// Stand-in of android.content.Intent (host stand-in, plain).
using System;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public Intent()
        {
        }

        protected Intent(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
