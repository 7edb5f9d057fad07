// Stand-in of android.graphics.PorterDuff (host stand-in, plain).
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
    public class PorterDuff : Java.Lang.Object
    {
        /// <summary>
        /// Mono.Android binds Mode as a Java enum class; this stub makes it a C# enum.
        /// </summary>
        public enum Mode
        {
            Clear,
            Src,
            Dst,
            SrcOver,
            DstOver,
            SrcIn,
            DstIn,
            SrcOut,
            DstOut,
            SrcAtop,
            DstAtop,
            Xor,
            Darken,
            Lighten,
            Multiply,
            Screen,
            Add,
            Overlay,
        }
    }
}
