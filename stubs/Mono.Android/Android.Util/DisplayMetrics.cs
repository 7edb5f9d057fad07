// Stand-in of android.util.DisplayMetrics and TypedValue (host stand-in, plain): the host's screen
// is 1080 x 1920 pixels at density 1, so dp, sp and px are equal.
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetrics()
        {
        }

        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public DisplayMetricsDensity DensityDpi { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }

        /// <summary>
        /// Android's SetToDefaults zeroes the pixel sizes and reads the density from the device;
        /// this stub fills in the fixed host values instead.
        /// </summary>
        public void SetToDefaults() => Fill(this);

        internal static void Fill(DisplayMetrics metrics)
        {
            metrics.WidthPixels = 1080;
            metrics.HeightPixels = 1920;
            metrics.Density = 1f;
            metrics.ScaledDensity = 1f;
            metrics.DensityDpi = DisplayMetricsDensity.Medium;
            metrics.Xdpi = 160f;
            metrics.Ydpi = 160f;
        }

        /// <summary>The host's metrics (stand-in only).</summary>
        public static DisplayMetrics Host
        {
            get
            {
                var metrics = new DisplayMetrics();
                Fill(metrics);
                return metrics;
            }
        }
    }

    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
        Xxxhigh = 640,
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    [Register("android/util/TypedValue", DoNotGenerateAcw = true)]
    public class TypedValue : Java.Lang.Object
    {
        public TypedValue()
        {
        }

        public int Data { get; set; }
        public int ResourceId { get; set; }
        public int Type { get; set; }

        /// <summary>
        /// Null metrics count as density 1 here, unlike Android. Pt, in and mm use 160 * density
        /// rather than Android's xdpi, so 72 pt gives 160 px.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            var density = metrics?.Density > 0 ? metrics.Density : 1f;
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * density;
                case ComplexUnitType.Sp: return value * (metrics?.ScaledDensity > 0 ? metrics.ScaledDensity : density);
                case ComplexUnitType.Pt: return value * 160f * density / 72f;
                case ComplexUnitType.In: return value * 160f * density;
                case ComplexUnitType.Mm: return value * 160f * density / 25.4f;
                default: return value;
            }
        }
    }
}
