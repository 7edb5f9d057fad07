// Stand-in of android.text.style spans and android.text.method movement/transformation methods
// (host stand-in, plain): objects that remember what they were made with.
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

namespace Android.Text
{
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

namespace Android.Text.Method
{
    [Register("android/text/method/MovementMethod", "", "Android.Text.Method.IMovementMethodInvoker")]
    public interface IMovementMethod : IJavaObject
    {
    }

    [Register("android/text/method/BaseMovementMethod", DoNotGenerateAcw = true)]
    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }

    [Register("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
    public class ScrollingMovementMethod : BaseMovementMethod
    {
        public static IMovementMethod Instance { get; } = new ScrollingMovementMethod();
    }

    /// <summary>Makes the ClickableSpans of a text view's text clickable (the host clicks them
    /// through TextView.ClickSpan).</summary>
    [Register("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public class LinkMovementMethod : ScrollingMovementMethod
    {
        public LinkMovementMethod()
        {
        }

        public static new IMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    [Register("android/text/method/TransformationMethod", "", "Android.Text.Method.ITransformationMethodInvoker")]
    public interface ITransformationMethod : IJavaObject
    {
    }

    [Register("android/text/method/PasswordTransformationMethod", DoNotGenerateAcw = true)]
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    [Register("android/text/method/HideReturnsTransformationMethod", DoNotGenerateAcw = true)]
    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }

    [Register("android/text/method/DigitsKeyListener", DoNotGenerateAcw = true)]
    public class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        DigitsKeyListener(string accepted)
        {
            Accepted = accepted;
        }

        public string Accepted { get; }

        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);
    }

    [Register("android/text/method/KeyListener", "", "Android.Text.Method.IKeyListenerInvoker")]
    public interface IKeyListener : IJavaObject
    {
    }
}
