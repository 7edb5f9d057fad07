// Stand-in of android.view.inputmethod (host stand-in, plain): IME actions and the soft keyboard
// manager (no keyboard is shown; it records whether one was asked for).
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ImeAction
    {
        ImeNull = 0,
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
        ImeMaskAction = 255,
        NoExtractUi = 0x10000000,
        NoFullscreen = 0x02000000,
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    [Flags]
    public enum ShowSoftInputFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2,
    }

    [Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        InputMethodManager()
        {
        }

        /// <summary>Whether the soft keyboard was last asked to show (stand-in addition).</summary>
        public bool IsKeyboardShown { get; private set; }

        public bool IsAcceptingText => IsKeyboardShown;

        public bool IsActive => IsKeyboardShown;

        /// <summary>
        /// The window token and flags are ignored. Any call clears the shown state and returns
        /// whether it had been set.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var was = IsKeyboardShown;
            IsKeyboardShown = false;
            return was;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => HideSoftInputFromWindow(windowToken, (HideSoftInputFlags)flags);

        /// <summary>
        /// The view and flags are ignored. Android needs a focused view served by the IME; this
        /// always succeeds.
        /// </summary>
        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            IsKeyboardShown = true;
            return true;
        }

        public bool ShowSoftInput(View view, ShowSoftInputFlags flags)
        {
            IsKeyboardShown = true;
            return true;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) => IsKeyboardShown = !IsKeyboardShown;
    }
}
