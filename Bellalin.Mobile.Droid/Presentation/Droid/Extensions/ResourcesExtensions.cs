using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    /// <summary>
    /// Finding the app's drawables by name (as view models name images: "icon-success.png" or
    /// "icon_success"), the way ImageViewExtensions.LoadImageData does.
    /// </summary>
    public static class ResourcesExtensions
    {
        /// <summary>
        /// The drawable resource id of the named image, 0 when the app has none by that name.
        /// </summary>
        public static int GetDrawableIdByName(this Resources resources, Context context, string name)
        {
            if (resources == null || string.IsNullOrWhiteSpace(name))
            {
                return 0;
            }

            return resources.GetIdentifier(ImageViewExtensions.DrawableName(name), "drawable", context?.PackageName);
        }

        /// <summary>
        /// The named drawable; false (and null) when the app has none by that name.
        /// </summary>
        public static bool TryGetDrawableByName(this Resources resources, Context context, string name, out Drawable drawable)
        {
            drawable = null;
            var id = resources.GetDrawableIdByName(context, name);
            if (id == 0)
            {
                return false;
            }

            drawable = resources.GetDrawable(id, context?.Theme);
            return drawable != null;
        }
    }
}
