// Stand-in of androidx.core.content.ContextCompat (host stand-in, plain).
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    [Register("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, context.Theme).ToArgb();

        public static ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id, context.Theme);

        public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id, context.Theme);

        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);

        public static void StartActivity(Context context, Intent intent, Android.OS.Bundle options) => context.StartActivity(intent, options);

        public static Java.IO.File GetDataDir(Context context) => context.DataDir;

        /// <summary>
        /// Always gives null here, while the real ContextCompat returns the matching system
        /// service.
        /// </summary>
        public static Java.Lang.Object GetSystemService(Context context, System.Type serviceClass) => null;
    }
}
