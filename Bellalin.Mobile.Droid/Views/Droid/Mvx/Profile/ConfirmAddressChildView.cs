/*
 * Binds ElementChildView to IConfirmAddressChildViewModel; the constructors pass their arguments
 * to the base and do nothing more.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Profile
{
    /// <summary>
    /// The platform part of its screen: shows the IConfirmAddressChildViewModel's content (ElementChildView).
    /// </summary>
    public class ConfirmAddressChildView : ElementChildView<IConfirmAddressChildViewModel>
    {
        public ConfirmAddressChildView(Context context) : base(context)
        {
        }

        public ConfirmAddressChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists, with transfer giving
        /// handle ownership.
        /// </summary>
        public ConfirmAddressChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
