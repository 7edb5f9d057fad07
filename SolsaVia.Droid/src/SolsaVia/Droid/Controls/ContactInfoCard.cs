/*
 * Contact card control that inflates its layout once, caches its labels and call button, and lets
 * the owning screen fill them in. SetBasicInformation sets the header, button text and subheader.
 * SetDetail and SetDetailLink each reveal an optional section only when called. Fonts are applied
 * once, at construction.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.Presentation.Droid.Extensions;

namespace SolsaVia.Droid.Controls
{
    public class ContactInfoCard : RelativeLayout
    {
        private TextView _labelHeader;
        private TextView _labelSubheader;
        private TextView _labelDetailKey;
        private TextView _labelDetailValue;
        private TextView _labelDetailLink;

        /// <summary>
        /// Exposed so the owning screen can attach its own click handling; only this class assigns
        /// it.
        /// </summary>
        public MaterialButton CallButton { get; private set; }

        public ContactInfoCard(Context context) : base(context)
        {
            Initialize();
        }

        public ContactInfoCard(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ContactInfoCard(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        public void SetBasicInformation(string header, string ctaText, string subheader, string subheaderBoldSection = null, bool showPhoneIcon = true)
        {
            _labelHeader.Text = header;
            CallButton.Text = ctaText;

            // With a bold section, the subheader goes through the styled-text helper with the
            // light heading font and a bold typeface; without one, it is set as plain text.
            if(subheaderBoldSection != null)
            {
                _labelSubheader.SetUpStyledTextView(subheader, subheaderBoldSection, FontStyle.HeadingLight, TypefaceStyle.Bold);
            }
            else
            {
                _labelSubheader.Text = subheader;
            }

            if (!showPhoneIcon)
            {
                // No method of this class restores the icon, so once hidden it stays hidden.
                CallButton.Icon = null;
            }
        }

        public void SetDetail(string key, string value)
        {
            _labelDetailKey.Text = key;
            _labelDetailValue.Text = value;

            // The detail container is looked up by id on each call rather than cached.
            FindViewById<LinearLayout>(Resource.Id.content_card_contactInfoDetail).Visibility = ViewStates.Visible;
        }

        public void SetDetailLink(SpannableString clickableSpan)
        {
            _labelDetailLink.Visibility = ViewStates.Visible;

            // LinkMovementMethod is what makes clickable spans in the text respond to taps;
            // without it the link would render but do nothing.
            _labelDetailLink.MovementMethod = new LinkMovementMethod();
            _labelDetailLink.TextFormatted = clickableSpan;
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.content_cards_contact_info, this);

            _labelHeader = FindViewById<TextView>(Resource.Id.content_card_contactInfoHeader);
            CallButton = FindViewById<MaterialButton>(Resource.Id.content_card_btn_contact);
            _labelSubheader = FindViewById<TextView>(Resource.Id.content_card_contactInfoSubheader);
            _labelDetailKey = FindViewById<TextView>(Resource.Id.content_card_contactInfoDetailKey);
            _labelDetailValue = FindViewById<TextView>(Resource.Id.content_card_contactInfoDetailValue);
            _labelDetailLink = FindViewById<TextView>(Resource.Id.content_card_contactInfoDetailLink);

            _labelHeader.SetFont(FontStyle.HeadingLight);
            _labelSubheader.SetFont(FontStyle.HeadingLight);
            _labelDetailKey.SetFont(FontStyle.Label);
            _labelDetailValue.SetFont(FontStyle.Label);
            _labelDetailLink.SetFont(FontStyle.Label);
        }
    }
}
