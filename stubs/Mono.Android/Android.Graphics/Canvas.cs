// Stand-in of android.graphics Canvas and Paint (host stand-in, plain): nothing is drawn; a canvas
// only has a size.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Canvas", DoNotGenerateAcw = true)]
    public class Canvas : Java.Lang.Object
    {
        public Canvas()
        {
        }

        public Canvas(Bitmap bitmap)
        {
            Width = bitmap?.Width ?? 0;
            Height = bitmap?.Height ?? 0;
        }

        public int Width { get; }
        public int Height { get; }

        public void DrawRect(Rect r, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawColor(Color color)
        {
        }

        /// <summary>
        /// Always 1 in this stub, even for nested saves, whereas Android's value grows with each
        /// unrestored save.
        /// </summary>
        public int Save() => 1;

        public void Restore()
        {
        }
    }

    [Register("android/graphics/Paint", DoNotGenerateAcw = true)]
    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
        }

        public PaintFlags Flags { get; set; }
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public bool AntiAlias { get; set; }
        public float TextSize { get; set; }
        public Typeface Typeface { get; private set; }
        public Style PaintStyle { get; private set; }

        public void SetStyle(Style style) => PaintStyle = style;

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        /// <summary>
        /// An estimate of half TextSize per character, so "abcd" at size 20 gives 40, whereas
        /// Android measures the font's glyphs.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * TextSize * 0.5f;

        [Register("android/graphics/Paint$Style", DoNotGenerateAcw = true)]
        public sealed class Style : Java.Lang.Object
        {
            Style()
            {
            }

            public static Style Fill { get; } = new Style();
            public static Style Stroke { get; } = new Style();
            public static Style FillAndStroke { get; } = new Style();
        }
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
    }
}
