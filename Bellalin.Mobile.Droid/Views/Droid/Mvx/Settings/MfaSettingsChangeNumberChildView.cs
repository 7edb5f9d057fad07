/*
 * Binds ElementChildView to IMfaSettingsChangeNumberChildViewModel and adds no code, so its
 * content and behaviour come from the base class.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Settings;

namespace Bellalin.Mobile.Views.Droid.Mvx.Settings
{
    /// <summary>
    /// The platform part of its screen: shows the IMfaSettingsChangeNumberChildViewModel's content (ElementChildView).
    /// </summary>
    public class MfaSettingsChangeNumberChildView : ElementChildView<IMfaSettingsChangeNumberChildViewModel>
    {
        public MfaSettingsChangeNumberChildView(Context context) : base(context)
        {
        }

        public MfaSettingsChangeNumberChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java object, and transfer says who owns its
        /// handle.
        /// </summary>
        public MfaSettingsChangeNumberChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
