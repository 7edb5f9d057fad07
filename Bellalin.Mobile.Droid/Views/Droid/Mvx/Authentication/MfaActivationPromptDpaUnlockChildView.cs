using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.Views.Droid.Mvx.Authentication
{
    /// <summary>
    /// The platform part of its screen: shows the IMfaActivationPromptDpaUnlockChildViewModel's content (ElementChildView).
    /// </summary>
    public class MfaActivationPromptDpaUnlockChildView : ElementChildView<IMfaActivationPromptDpaUnlockChildViewModel>
    {
        public MfaActivationPromptDpaUnlockChildView(Context context) : base(context)
        {
        }

        public MfaActivationPromptDpaUnlockChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the Android runtime to wrap a Java instance that already exists. The other two
        /// constructors serve code and layout inflation.
        /// </summary>
        public MfaActivationPromptDpaUnlockChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
