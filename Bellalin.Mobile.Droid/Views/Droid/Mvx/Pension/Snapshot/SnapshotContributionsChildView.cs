/*
 * Adds nothing to ElementChildView. Each of the three constructors just forwards its arguments to
 * the matching base constructor.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot
{
    /// <summary>
    /// The platform part of its screen: shows the ISnapshotContributionsChildViewModel's content (ElementChildView).
    /// </summary>
    public class SnapshotContributionsChildView : ElementChildView<ISnapshotContributionsChildViewModel>
    {
        /// <summary>
        /// Used when the view is created in code.
        /// </summary>
        public SnapshotContributionsChildView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when Android inflates the view from layout XML.
        /// </summary>
        public SnapshotContributionsChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object.
        /// </summary>
        public SnapshotContributionsChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
