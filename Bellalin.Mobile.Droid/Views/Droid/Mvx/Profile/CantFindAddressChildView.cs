/*
 * Ties ElementChildView to ICantFindAddressChildViewModel and adds no code, so the base class does
 * the work.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Profile
{
    /// <summary>
    /// The platform part of its screen: shows the ICantFindAddressChildViewModel's content (ElementChildView).
    /// </summary>
    public class CantFindAddressChildView : ElementChildView<ICantFindAddressChildViewModel>
    {
        public CantFindAddressChildView(Context context) : base(context)
        {
        }

        public CantFindAddressChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime calls this to wrap an existing Java object; transfer gives who owns the
        /// handle.
        /// </summary>
        public CantFindAddressChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
