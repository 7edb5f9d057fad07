/*
 * Adds nothing to ElementChildView. Each constructor just forwards its arguments to the matching
 * base constructor.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot
{
    /// <summary>
    /// The platform part of its screen: shows the ISnapshotFundsChildViewModel's content (ElementChildView).
    /// </summary>
    public class SnapshotFundsChildView : ElementChildView<ISnapshotFundsChildViewModel>
    {
        /// <summary>
        /// Used when the view is created in code.
        /// </summary>
        public SnapshotFundsChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when Android inflates the view from layout XML.
        /// </summary>
        public SnapshotFundsChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object.
        /// </summary>
        public SnapshotFundsChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
