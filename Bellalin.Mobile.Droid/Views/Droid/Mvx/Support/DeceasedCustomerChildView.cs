/*
 * Gives ElementChildView the view model type IDeceasedCustomerChildViewModel and no code of its
 * own; the constructors only forward to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Support;

namespace Bellalin.Mobile.Views.Droid.Mvx.Support
{
    /// <summary>
    /// The platform part of its screen: shows the IDeceasedCustomerChildViewModel's content (ElementChildView).
    /// </summary>
    public class DeceasedCustomerChildView : ElementChildView<IDeceasedCustomerChildViewModel>
    {
        public DeceasedCustomerChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Layout inflation goes through this overload, with attrs holding the XML attributes.
        /// </summary>
        public DeceasedCustomerChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DeceasedCustomerChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
