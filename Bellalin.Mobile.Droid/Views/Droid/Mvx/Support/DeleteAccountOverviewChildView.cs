/*
 * Types ElementChildView to IDeleteAccountOverviewChildViewModel and adds nothing more; each
 * constructor passes its arguments straight to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Support;

namespace Bellalin.Mobile.Views.Droid.Mvx.Support
{
    /// <summary>
    /// The platform part of its screen: shows the IDeleteAccountOverviewChildViewModel's content (ElementChildView).
    /// </summary>
    public class DeleteAccountOverviewChildView : ElementChildView<IDeleteAccountOverviewChildViewModel>
    {
        public DeleteAccountOverviewChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Inflating from an XML layout calls this overload, with attrs holding the layout's
        /// attributes.
        /// </summary>
        public DeleteAccountOverviewChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DeleteAccountOverviewChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
