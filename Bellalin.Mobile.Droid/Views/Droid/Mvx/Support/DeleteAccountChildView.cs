/*
 * Binds ElementChildView to IDeleteAccountChildViewModel without adding code, so the base class
 * does the work.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Support;

namespace Bellalin.Mobile.Views.Droid.Mvx.Support
{
    /// <summary>
    /// The platform part of its screen: shows the IDeleteAccountChildViewModel's content (ElementChildView).
    /// </summary>
    public class DeleteAccountChildView : ElementChildView<IDeleteAccountChildViewModel>
    {
        public DeleteAccountChildView(Context context) : base(context)
        {
        }

        public DeleteAccountChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java instance; transfer says who owns the
        /// handle.
        /// </summary>
        public DeleteAccountChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
