/*
 * Types ElementChildView to IMfaSettingsChildViewModel without adding code; each constructor only
 * forwards to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Settings;

namespace Bellalin.Mobile.Views.Droid.Mvx.Settings
{
    /// <summary>
    /// The platform part of its screen: shows the IMfaSettingsChildViewModel's content (ElementChildView).
    /// </summary>
    public class MfaSettingsChildView : ElementChildView<IMfaSettingsChildViewModel>
    {
        public MfaSettingsChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Inflation from an XML layout calls this overload, with attrs holding the layout's
        /// attributes.
        /// </summary>
        public MfaSettingsChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MfaSettingsChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
