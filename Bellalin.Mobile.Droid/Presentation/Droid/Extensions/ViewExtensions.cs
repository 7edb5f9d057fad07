using System;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    /// <summary>
    /// Small view helpers the app calls: the soft keyboard for an input, progress bar colours.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Shows the soft keyboard for the view (which should have the focus).
        /// </summary>
        public static void ShowKeyboard(this View view)
        {
            InputMethods(view)?.ShowSoftInput(view, ShowFlags.Implicit);
        }

        /// <summary>
        /// Hides the soft keyboard shown for the view's window.
        /// </summary>
        public static void HideKeyboard(this View view)
        {
            InputMethods(view)?.HideSoftInputFromWindow(null, 0);
        }

        /// <summary>
        /// Colours the bar's progress; false (with the reason) when the colour cannot be set.
        /// </summary>
        public static bool TrySetProgressColor(this ProgressBar progressBar, ColorStateList color, out Exception error)
        {
            error = null;
            try
            {
                if (progressBar == null)
                {
                    throw new ArgumentNullException(nameof(progressBar));
                }

                progressBar.ProgressTintList = color;
                return true;
            }
            catch (Exception e)
            {
                error = e;
                return false;
            }
        }

        private static InputMethodManager InputMethods(View view)
        {
            return view?.Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
        }
    }
}
