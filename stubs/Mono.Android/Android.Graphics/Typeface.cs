// Stand-in of android.graphics.Typeface (host stand-in, plain): a font family name and style.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    [Register("android/graphics/Typeface", DoNotGenerateAcw = true)]
    public class Typeface : Java.Lang.Object
    {
        Typeface(string family, TypefaceStyle style)
        {
            Family = family;
            Style = style;
        }

        /// <summary>The family or asset path (stand-in only).</summary>
        public string Family { get; }

        public TypefaceStyle Style { get; }

        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static Typeface SansSerif { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface Serif { get; } = new Typeface("serif", TypefaceStyle.Normal);
        public static Typeface Monospace { get; } = new Typeface("monospace", TypefaceStyle.Normal);

        /// <summary>
        /// A null family name stays null in Family here, whereas Android's Typeface.create falls
        /// back to the default family.
        /// </summary>
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Family ?? "sans-serif", style);

        public static Typeface DefaultFromStyle(TypefaceStyle style) => new Typeface("sans-serif", style);
    }
}
