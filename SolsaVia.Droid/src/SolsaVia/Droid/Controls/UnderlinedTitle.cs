/*
 * Single-title control that inflates its underlined title layout and applies the light heading
 * font to its text view at construction. SetText changes the title, and every constructor goes
 * through Initialize.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;

namespace SolsaVia.Droid.Controls
{
    public class UnderlinedTitle : LinearLayout
    {
        private TextView _titleTextView;

        public UnderlinedTitle(Context context) : base(context)
        {
            Initialize();
        }

        public UnderlinedTitle(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public UnderlinedTitle(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public void SetText(string text)
        {
            _titleTextView.Text = text;
        }

        private void Initialize()
        {
            // Inflating with this as root makes the layout's views children of this control, which
            // the lookup on the next line depends on.
            Inflate(Context, Resource.Layout.control_underline_title, this);
            _titleTextView = FindViewById<TextView>(Resource.Id.text);

            _titleTextView.SetFont(FontStyle.HeadingLight);
        }
    }
}
