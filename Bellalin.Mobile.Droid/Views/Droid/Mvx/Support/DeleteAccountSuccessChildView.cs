/*
 * Ties ElementChildView to IDeleteAccountSuccessChildViewModel and adds no code, so every
 * constructor only calls the matching base one.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Support;

namespace Bellalin.Mobile.Views.Droid.Mvx.Support
{
    /// <summary>
    /// The platform part of its screen: shows the IDeleteAccountSuccessChildViewModel's content (ElementChildView).
    /// </summary>
    public class DeleteAccountSuccessChildView : ElementChildView<IDeleteAccountSuccessChildViewModel>
    {
        public DeleteAccountSuccessChildView(Context context) : base(context)
        {
        }

        public DeleteAccountSuccessChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime calls this to wrap an existing Java object, and transfer gives ownership of
        /// its handle.
        /// </summary>
        public DeleteAccountSuccessChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
