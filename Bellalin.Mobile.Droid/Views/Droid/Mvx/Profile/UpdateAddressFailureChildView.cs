/*
 * Ties ElementChildView to IUpdateAddressFailureChildViewModel and adds no code; each constructor
 * only forwards its arguments to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Profile
{
    /// <summary>
    /// The platform part of its screen: shows the IUpdateAddressFailureChildViewModel's content (ElementChildView).
    /// </summary>
    public class UpdateAddressFailureChildView : ElementChildView<IUpdateAddressFailureChildViewModel>
    {
        public UpdateAddressFailureChildView(Context context) : base(context)
        {
        }

        public UpdateAddressFailureChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime calls this to wrap an existing Java instance; transfer says who owns the
        /// handle.
        /// </summary>
        public UpdateAddressFailureChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
