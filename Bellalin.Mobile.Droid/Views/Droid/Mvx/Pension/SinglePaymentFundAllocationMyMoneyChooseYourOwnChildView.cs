/*
 * Adds nothing to ElementChildView. Each of the three constructors just forwards its arguments
 * unchanged to the matching base constructor.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The platform part of its screen: shows the ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel's content (ElementChildView).
    /// </summary>
    public class SinglePaymentFundAllocationMyMoneyChooseYourOwnChildView : ElementChildView<ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel>
    {
        /// <summary>
        /// Used when the view is created in code.
        /// </summary>
        public SinglePaymentFundAllocationMyMoneyChooseYourOwnChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when Android inflates the view from layout XML.
        /// </summary>
        public SinglePaymentFundAllocationMyMoneyChooseYourOwnChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object, with transfer telling who owns the
        /// handle.
        /// </summary>
        public SinglePaymentFundAllocationMyMoneyChooseYourOwnChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
