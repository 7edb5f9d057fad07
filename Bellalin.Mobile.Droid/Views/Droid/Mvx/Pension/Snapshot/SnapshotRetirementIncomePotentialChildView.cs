/*
 * Adds nothing to ElementChildView except the view model type,
 * ISnapshotRetirementIncomePotentialChildViewModel, so each of the three constructors only
 * forwards its arguments to the base.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot
{
    /// <summary>
    /// The platform part of its screen: shows the ISnapshotRetirementIncomePotentialChildViewModel's content (ElementChildView).
    /// </summary>
    public class SnapshotRetirementIncomePotentialChildView : ElementChildView<ISnapshotRetirementIncomePotentialChildViewModel>
    {
        public SnapshotRetirementIncomePotentialChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Inflation from an XML layout goes through this overload, with attrs holding the layout's
        /// attributes.
        /// </summary>
        public SnapshotRetirementIncomePotentialChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The Xamarin.Android runtime calls this to wrap a Java object that already exists, and
        /// transfer says who owns its handle.
        /// </summary>
        public SnapshotRetirementIncomePotentialChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
