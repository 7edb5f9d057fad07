/*
 * Adds nothing to ElementChildView beyond fixing its child view model type to
 * IAddBeneficiaryChildViewModel; the constructors only pass through to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The platform part of its screen: shows the IAddBeneficiaryChildViewModel's content (ElementChildView).
    /// </summary>
    public class AddBeneficiaryChildView : ElementChildView<IAddBeneficiaryChildViewModel>
    {
        public AddBeneficiaryChildView(Context context) : base(context)
        {
        }

        public AddBeneficiaryChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Unlike the other two constructors, this one leaves Orientation as the wrapped Java
        /// object has it.
        /// </summary>
        public AddBeneficiaryChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
