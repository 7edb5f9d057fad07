/*
 * Adds nothing to ElementChildView. Each constructor just forwards its arguments to the matching
 * base constructor.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The platform part of its screen: shows the IBeneficiariesSuccessChildViewModel's content (ElementChildView).
    /// </summary>
    public class BeneficiariesSuccessChildView : ElementChildView<IBeneficiariesSuccessChildViewModel>
    {
        /// <summary>
        /// Used when the view is created in code.
        /// </summary>
        public BeneficiariesSuccessChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when Android inflates the view from layout XML.
        /// </summary>
        public BeneficiariesSuccessChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object.
        /// </summary>
        public BeneficiariesSuccessChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
