// Stand-in of androidx.appcompat.content.res.AppCompatResources (host stand-in, plain).
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace AndroidX.AppCompat.Content.Res
{
    /// <summary>
    /// Plain Resources lookups, without AppCompat's vector or tint handling.
    /// </summary>
    [Register("androidx/appcompat/content/res/AppCompatResources", DoNotGenerateAcw = true)]
    public sealed class AppCompatResources : Java.Lang.Object
    {
        public static Drawable GetDrawable(Context context, int resId) => context.Resources.GetDrawable(resId);

        public static global::Android.Content.Res.ColorStateList GetColorStateList(Context context, int resId) => context.Resources.GetColorStateList(resId);
    }
}
