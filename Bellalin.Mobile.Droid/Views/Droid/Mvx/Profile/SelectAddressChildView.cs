/*
 * Types ElementChildView to ISelectAddressChildViewModel without adding code, so its behaviour is
 * all in the base class.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Profile
{
    /// <summary>
    /// The platform part of its screen: shows the ISelectAddressChildViewModel's content (ElementChildView).
    /// </summary>
    public class SelectAddressChildView : ElementChildView<ISelectAddressChildViewModel>
    {
        public SelectAddressChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Inflation from an XML layout goes through this overload, with attrs holding the
        /// attributes.
        /// </summary>
        public SelectAddressChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public SelectAddressChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
