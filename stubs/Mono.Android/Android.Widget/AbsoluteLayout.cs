// Stand-in of android.widget.AbsoluteLayout (host stand-in, plain).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
    public class AbsoluteLayout : ViewGroup
    {
        /// <summary>
        /// Android also has constructors taking fewer arguments; this stub lacks them.
        /// </summary>
        public AbsoluteLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
