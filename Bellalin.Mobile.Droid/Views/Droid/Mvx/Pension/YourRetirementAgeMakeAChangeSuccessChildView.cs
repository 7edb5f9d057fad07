/*
 * Types ElementChildView to IYourRetirementAgeMakeAChangeSuccessChildViewModel and nothing more,
 * so each constructor only hands its arguments to the base class.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The platform part of its screen: shows the IYourRetirementAgeMakeAChangeSuccessChildViewModel's content (ElementChildView).
    /// </summary>
    public class YourRetirementAgeMakeAChangeSuccessChildView : ElementChildView<IYourRetirementAgeMakeAChangeSuccessChildViewModel>
    {
        public YourRetirementAgeMakeAChangeSuccessChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// This is the overload Android calls when the view is inflated from a layout; attrs
        /// carries the XML attributes.
        /// </summary>
        public YourRetirementAgeMakeAChangeSuccessChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java object, and transfer says who owns its
        /// JNI handle.
        /// </summary>
        public YourRetirementAgeMakeAChangeSuccessChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
