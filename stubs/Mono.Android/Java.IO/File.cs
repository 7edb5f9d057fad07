// Stand-in of java.io.File's binding (host stand-in, plain).
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        protected File(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }
}
