/*
 * Two-part row control that pairs a title in the light heading font with a detail value in the
 * label font. SetText sets both, and the single setters change one alone.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace SolsaVia.Droid.Controls
{
    public class TitleDetailHorizontal : LinearLayout
    {
        private TextView _titleTextView;
        private TextView _detailTextView;

        public TitleDetailHorizontal(Context context) : base(context)
        {
            Initialize();
        }

        public TitleDetailHorizontal(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public TitleDetailHorizontal(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public void SetText(string title, string detail)
        {
            SetHeaderText(title);
            SetDetailText(detail);
        }

        public void SetHeaderText(string text)
        {
            _titleTextView.Text = text;
        }

        public void SetDetailText(string text)
        {
            _detailTextView.Text = text;
        }

        public void SetAccessibilityIdentifierText(string policyNumber, string element)
        {
            // Example: "12345" and "number" give the description "12345 number"; a null argument
            // concatenates as empty text, leaving the single space.
            _detailTextView.ContentDescription = policyNumber + " " + element;
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.control_title_detail_horizontal, this);

            _titleTextView = FindViewById<TextView>(Resource.Id.text);
            // Both ids come from the layout inflated just above; every constructor runs
            // Initialize, so these fields are assigned before any setter can run.
            _detailTextView = FindViewById<TextView>(Resource.Id.detail);

            _titleTextView.SetFont(FontStyle.HeadingLight);
            _detailTextView.SetFont(FontStyle.Label);
        }
    }
}
