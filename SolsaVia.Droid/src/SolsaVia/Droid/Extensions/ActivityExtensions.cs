/*
 * Gives the activity's default display size in pixels, written by the window manager into a new
 * Point.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.App;

namespace SolsaVia.Droid.Extensions
{
    public static class ActivityExtensions
    {
        public static Point GetScreenSize(this AppCompatActivity activity)
        {
            var size = new Point();
            activity.WindowManager.DefaultDisplay.GetSize(size);
            return size;
        }
    }
}
