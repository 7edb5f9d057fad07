/*
 * Binds ElementChildView to IYourRetirementAgeMakeAChangeChildViewModel and adds no code, so its
 * content and behaviour come from the base class and that view model.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The platform part of its screen: shows the IYourRetirementAgeMakeAChangeChildViewModel's content (ElementChildView).
    /// </summary>
    public class YourRetirementAgeMakeAChangeChildView : ElementChildView<IYourRetirementAgeMakeAChangeChildViewModel>
    {
        public YourRetirementAgeMakeAChangeChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Layout inflation uses this overload, passing the XML attributes in attrs.
        /// </summary>
        public YourRetirementAgeMakeAChangeChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Needed so the runtime can wrap an existing Java instance, with transfer giving who owns
        /// the handle.
        /// </summary>
        public YourRetirementAgeMakeAChangeChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
