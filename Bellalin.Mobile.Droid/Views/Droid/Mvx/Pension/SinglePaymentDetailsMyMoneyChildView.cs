/*
 * Adds nothing to ElementChildView. Each of the three constructors just forwards its arguments to
 * the matching base constructor.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The platform part of its screen: shows the ISinglePaymentDetailsMyMoneyChildViewModel's content (ElementChildView).
    /// </summary>
    public class SinglePaymentDetailsMyMoneyChildView : ElementChildView<ISinglePaymentDetailsMyMoneyChildViewModel>
    {
        /// <summary>
        /// Used when the view is created in code.
        /// </summary>
        public SinglePaymentDetailsMyMoneyChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when Android inflates the view from layout XML.
        /// </summary>
        public SinglePaymentDetailsMyMoneyChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object.
        /// </summary>
        public SinglePaymentDetailsMyMoneyChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
