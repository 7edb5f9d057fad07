/*
 * Gives ElementChildView the view model type IUpdateAddressSuccessChildViewModel and nothing more,
 * so every constructor just calls the matching base one.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Profile
{
    /// <summary>
    /// The platform part of its screen: shows the IUpdateAddressSuccessChildViewModel's content (ElementChildView).
    /// </summary>
    public class UpdateAddressSuccessChildView : ElementChildView<IUpdateAddressSuccessChildViewModel>
    {
        public UpdateAddressSuccessChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Layout inflation uses this overload, with the XML attributes passed in attrs.
        /// </summary>
        public UpdateAddressSuccessChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public UpdateAddressSuccessChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
