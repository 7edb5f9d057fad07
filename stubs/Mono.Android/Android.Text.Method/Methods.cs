// Stand-in of android.text.method movement, transformation and key-listener methods (host stand-in, plain).
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;


namespace Android.Text.Method
{
    [Register("android/text/method/MovementMethod", "", "Android.Text.Method.IMovementMethodInvoker")]
    public interface IMovementMethod : IJavaObject
    {
    }

    /// <summary>
    /// Android's BaseMovementMethod handles key and touch events; this one has no members at all.
    /// </summary>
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

    /// <summary>
    /// Has no GetTransformation in this stub, so nothing masks the text, unlike Android, which
    /// shows each character as a dot.
    /// </summary>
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
