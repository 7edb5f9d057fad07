// Stand-in of android.location.Location's binding (host stand-in, plain).
using System;
using Android.Runtime;

namespace Android.Locations
{
    [Register("android/location/Location", DoNotGenerateAcw = true)]
    public class Location : Java.Lang.Object
    {
        protected Location(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
