// Stand-in of android.text.style spans: CharacterStyle, ClickableSpan, URLSpan, colour, style and size spans (host stand-in, plain).
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;


namespace Android.Text.Style
{
    [Register("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
    public abstract class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle()
        {
        }

        protected CharacterStyle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Empty and virtual in this stub, and no span here overrides it, so no span changes the
        /// paint; on Android it is abstract and ClickableSpan underlines and colours the link.
        /// </summary>
        public virtual void UpdateDrawState(TextPaint tp)
        {
        }
    }

    [Register("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
    public abstract class MetricAffectingSpan : CharacterStyle
    {
    }

    /// <summary>A span that the host can click: OnClick is called with the text view.</summary>
    [Register("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
    public abstract class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan()
        {
        }

        protected ClickableSpan(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public abstract void OnClick(View widget);
    }

    [Register("android/text/style/URLSpan", DoNotGenerateAcw = true)]
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        /// <summary>
        /// Does nothing in this stub, unlike Android, where a click starts a view intent for the
        /// URL.
        /// </summary>
        public override void OnClick(View widget)
        {
        }
    }

    [Register("android/text/style/ForegroundColorSpan", DoNotGenerateAcw = true)]
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color)
        {
            ForegroundColor = color;
        }

        public ForegroundColorSpan(int color) : this(new Color(color))
        {
        }

        public Color ForegroundColor { get; }
    }

    [Register("android/text/style/BackgroundColorSpan", DoNotGenerateAcw = true)]
    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(Color color)
        {
            BackgroundColor = color;
        }

        public Color BackgroundColor { get; }
    }

    [Register("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
    public class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }

    [Register("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
    public class UnderlineSpan : CharacterStyle
    {
    }

    [Register("android/text/style/RelativeSizeSpan", DoNotGenerateAcw = true)]
    public class RelativeSizeSpan : MetricAffectingSpan
    {
        public RelativeSizeSpan(float proportion)
        {
            SizeChange = proportion;
        }

        public float SizeChange { get; }
    }

    [Register("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
    public class AbsoluteSizeSpan : MetricAffectingSpan
    {
        public AbsoluteSizeSpan(int size)
        {
            Size = size;
        }

        /// <summary>
        /// The dip flag is dropped here, so Size reads the same for pixels and dips; Android keeps
        /// the flag as Dip.
        /// </summary>
        public AbsoluteSizeSpan(int size, bool dip) : this(size)
        {
        }

        public int Size { get; }
    }

    [Register("android/text/style/TypefaceSpan", DoNotGenerateAcw = true)]
    public class TypefaceSpan : MetricAffectingSpan
    {
        public TypefaceSpan(string family)
        {
            Family = family;
        }

        public TypefaceSpan(Typeface typeface)
        {
            Typeface = typeface;
            Family = typeface?.Family;
        }

        public string Family { get; }

        public Typeface Typeface { get; }
    }
}
