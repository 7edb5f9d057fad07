using System;
using Android.Content;
using Android.Text;
using Android.Text.Style;
using AndroidX.Core.Content;

namespace Bellalin.Mobile.Presentation.Droid.Extensions
{
    public static class SpannableExtensions
    {
        /// <summary>
        /// Colours the part of the spannable's text (fullText) that is section, searched from
        /// startIndex; nothing happens when section is not there.
        /// </summary>
        public static void SetColorSpan(this SpannableString spannable, Context context, int colorResource, string fullText, string section, int startIndex = 0)
        {
            if (spannable == null || string.IsNullOrEmpty(fullText) || string.IsNullOrEmpty(section))
            {
                return;
            }

            var start = fullText.IndexOf(section, Math.Max(0, Math.Min(startIndex, fullText.Length)), StringComparison.Ordinal);
            if (start < 0)
            {
                return;
            }

            var color = new Android.Graphics.Color(ContextCompat.GetColor(context, colorResource));
            spannable.SetSpan(new ForegroundColorSpan(color), start, start + section.Length, SpanTypes.ExclusiveExclusive);
        }
    }
}
