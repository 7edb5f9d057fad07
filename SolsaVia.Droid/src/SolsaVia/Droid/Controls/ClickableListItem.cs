/*
 * Compound list row that inflates its own layout and shows one title in the light heading font.
 * Every constructor runs Initialize, so SetText can be called on any instance.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace SolsaVia.Droid.Controls
{
    public class ClickableListItem : LinearLayout
    {
        private TextView _titleTextView;

        public ClickableListItem(Context context) : base(context)
        {
            Initialize();
        }

        public ClickableListItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ClickableListItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public void SetText(string title)
        {
            _titleTextView.Text = title;
        }

        private void Initialize()
        {
            // Passing this as root attaches the inflated children to this LinearLayout, so the
            // text view lookup below finds them.
            Inflate(Context, Resource.Layout.control_cliakable_list_item, this);

            _titleTextView = FindViewById<TextView>(Resource.Id.text);

            _titleTextView.SetFont(FontStyle.HeadingLight);            
        }
    }
}
