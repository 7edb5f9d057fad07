/*
 * Gives ElementChildView the view model type IChangeAddressChildViewModel and adds nothing else;
 * each constructor only forwards.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Profile
{
    /// <summary>
    /// The platform part of its screen: shows the IChangeAddressChildViewModel's content (ElementChildView).
    /// </summary>
    public class ChangeAddressChildView : ElementChildView<IChangeAddressChildViewModel>
    {
        public ChangeAddressChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Layout inflation uses this overload, with attrs holding the XML attributes.
        /// </summary>
        public ChangeAddressChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ChangeAddressChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
