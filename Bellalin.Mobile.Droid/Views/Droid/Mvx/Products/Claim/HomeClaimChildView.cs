/*
 * Ties ElementChildView to IHomeClaimChildViewModel without adding code; each constructor only
 * forwards to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Products.Claim;

namespace Bellalin.Mobile.Views.Droid.Mvx.Products.Claim
{
    /// <summary>
    /// The platform part of its screen: shows the IHomeClaimChildViewModel's content (ElementChildView).
    /// </summary>
    public class HomeClaimChildView : ElementChildView<IHomeClaimChildViewModel>
    {
        public HomeClaimChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Inflating the view from an XML layout goes through this overload, with attrs holding the
        /// attributes.
        /// </summary>
        public HomeClaimChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HomeClaimChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
