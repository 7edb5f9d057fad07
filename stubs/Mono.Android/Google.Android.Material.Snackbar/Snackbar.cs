// Stand-in of com.google.android.material.snackbar.Snackbar (host stand-in, plain): Show hands the
// text to the host (ActivityHost.Current.ShowMessage), which prints it.
using System;
using Android.Runtime;
using Android.Views;

namespace Google.Android.Material.Snackbar
{
    [Register("com/google/android/material/snackbar/Snackbar", DoNotGenerateAcw = true)]
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        Action<View> action;

        Snackbar(View view, string text, int duration)
        {
            View = view;
            Text = text;
            Duration = duration;
        }

        public View View { get; }

        public string Text { get; private set; }

        public int Duration { get; set; }

        public string ActionText { get; private set; }

        public bool IsShown { get; private set; }

        /// <summary>
        /// Any view is accepted here, even null, while Material's make throws
        /// IllegalArgumentException when it finds no suitable parent for the view.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        public static Snackbar Make(View view, Java.Lang.ICharSequence text, int duration) => new Snackbar(view, text?.ToString(), duration);

        public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, global::Android.Util.ResourceLookup.GetString(resId), duration);

        public Snackbar SetText(string text)
        {
            Text = text;
            return this;
        }

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            ActionText = text;
            action = clickHandler;
            return this;
        }

        public Snackbar SetAction(string text, View.IOnClickListener listener) => SetAction(text, v => listener?.OnClick(v));

        /// <summary>
        /// The color is ignored in this stub; Material's Snackbar applies it to the action button's
        /// text.
        /// </summary>
        public Snackbar SetActionTextColor(global::Android.Graphics.Color color) => this;

        public void Show()
        {
            IsShown = true;
            global::Android.App.ActivityHost.Current.ShowMessage(View?.Context, Text);
        }

        public void Dismiss() => IsShown = false;

        /// <summary>A tap on the snackbar's action (stand-in only).</summary>
        public void PerformAction()
        {
            action?.Invoke(View);
            Dismiss();
        }
    }
}
