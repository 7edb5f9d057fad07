/*
 * Ties ElementChildView to IToggleBiometricsChildViewModel and adds nothing else, so each
 * constructor just calls the matching base one.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Settings
{
    /// <summary>
    /// The platform part of its screen: shows the IToggleBiometricsChildViewModel's content (ElementChildView).
    /// </summary>
    public class ToggleBiometricsChildView : ElementChildView<IToggleBiometricsChildViewModel>
    {
        public ToggleBiometricsChildView(Context context) : base(context)
        {
        }

        public ToggleBiometricsChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime calls this to wrap a Java object that already exists, with transfer giving
        /// handle ownership.
        /// </summary>
        public ToggleBiometricsChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
