// Stand-in of android.text.TextPaint (host stand-in, plain).
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;


namespace Android.Text
{
    /// <summary>
    /// Unlike Android, TextPaint derives here from Java.Lang.Object rather than Paint, so it has no
    /// Paint members.
    /// </summary>
    [Register("android/text/TextPaint", DoNotGenerateAcw = true)]
    public class TextPaint : Java.Lang.Object
    {
        public int Color { get; set; }
        public bool UnderlineText { get; set; }
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; }
        public bool FakeBoldText { get; set; }

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }
    }
}
