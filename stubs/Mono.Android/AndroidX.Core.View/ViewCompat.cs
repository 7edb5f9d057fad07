// Stand-in of androidx.core.view ViewCompat (host stand-in, plain).
using System;
using Android.Runtime;

namespace AndroidX.Core.View
{
    [Register("androidx/core/view/ViewCompat", DoNotGenerateAcw = true)]
    public class ViewCompat : Java.Lang.Object
    {
        public static void SetElevation(global::Android.Views.View view, float elevation) => view.Elevation = elevation;

        /// <summary>
        /// Empty here; the real call sets the view's background tint list.
        /// </summary>
        public static void SetBackgroundTintList(global::Android.Views.View view, global::Android.Content.Res.ColorStateList tintList)
        {
        }

        public static void SetImportantForAccessibility(global::Android.Views.View view, int mode) =>
            view.ImportantForAccessibility = (global::Android.Views.ImportantForAccessibility)mode;

        public static void SetNestedScrollingEnabled(global::Android.Views.View view, bool enabled)
        {
            if (view is global::AndroidX.RecyclerView.Widget.RecyclerView recycler)
                recycler.NestedScrollingEnabled = enabled;
            else if (view is global::AndroidX.Core.Widget.NestedScrollView scroll)
                scroll.NestedScrollingEnabled = enabled;
        }

        public static int GenerateViewId() => global::Android.Views.View.GenerateViewId();
    }
}
