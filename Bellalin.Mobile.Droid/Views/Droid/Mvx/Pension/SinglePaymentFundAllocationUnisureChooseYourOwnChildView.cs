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
    /// The platform part of its screen: shows the ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel's content (ElementChildView).
    /// </summary>
    public class SinglePaymentFundAllocationUnisureChooseYourOwnChildView : ElementChildView<ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel>
    {
        /// <summary>
        /// Used when the view is created in code.
        /// </summary>
        public SinglePaymentFundAllocationUnisureChooseYourOwnChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when Android inflates the view from layout XML.
        /// </summary>
        public SinglePaymentFundAllocationUnisureChooseYourOwnChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object, with transfer telling who owns the
        /// handle.
        /// </summary>
        public SinglePaymentFundAllocationUnisureChooseYourOwnChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
