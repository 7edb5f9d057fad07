/*
 * Builds the contact-us detail screen in a portrait activity. OnCreate sets the toolbar with the
 * view model's Title, then InitializeCards fills up to two ContactInfoCard controls from the view
 * model's section properties. Card 1 is always filled and its call button is bound to
 * Section1CtaAction. Card 2 is made visible and filled only when Section2Header is non-empty.
 * InitializeCardData writes each card's header, detail and optional link text, and the nested
 * ClickableLinkSpan turns a matched part of that text into a tappable span that runs a supplied
 * action.
 */
#pragma warning disable SA1649 // File name should match first type name
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Extensions;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using SolsaVia.Droid.Controls;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    /// <summary>
    /// The contact us detail view.
    /// </summary>
    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ContactUsDetailView : BaseSolsaViaView<ContactUsDetailViewModel>
    {
        /// <inheritdoc/>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.contact_us_detail_view);

            var toolbar = FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.contact_us_detail_toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            this.InitializeCards();
        }

        private void InitializeCards()
        {
            var section1Card = this.FindViewById<ContactInfoCard>(Resource.Id.card_1);

            // The phone icon flag for card 1 is true only when the view model has a
            // Section1PhoneNumber.
            var showSection1PhoneIcon = ViewModel.Section1PhoneNumber != null;

            // Card 1 has no bold subheader part. Its link action wraps the view model command so
            // the span can run it on click with a null parameter.
            this.InitializeCardData(
                section1Card,
                ViewModel.Section1Header,
                ViewModel.Section1CtaText,
                ViewModel.Section1DetailHeader,
                null,
                showSection1PhoneIcon,
                ViewModel.Section1DetailText1,
                ViewModel.Section1DetailText2,
                ViewModel.Section1DetailText3,
                ViewModel.Section1DetailText3LinkedSubstringText,
                () => ViewModel.Section1DetailText3LinkedSubstringTextAction.Execute(null));

            this.BindingBuilder
                .Using<Button, ContactUsDetailViewModel>()
                .Bind(section1Card.CallButton)
                .To(ViewModel, x => x.Section1CtaAction)
                .Apply();

            // Card 2 gets no link text or action, so its detail link stays unset, and it always
            // passes showPhoneIcon as true.
            if (ViewModel.Section2Header.IsNotNullOrEmpty())
            {
                var section2Card = this.FindViewById<ContactInfoCard>(Resource.Id.card_2);
                // Visibility is set only here, so when Section2Header is empty the card keeps
                // whatever state the layout gives it.
                section2Card.Visibility = ViewStates.Visible;

                this.InitializeCardData(
                    section2Card,
                    ViewModel.Section2Header,
                    ViewModel.Section2CtaText,
                    ViewModel.Section2DetailHeader,
                    ViewModel.Section2DetailHeaderBoldSection,
                    showPhoneIcon: true,
                    ViewModel.Section2DetailText1,
                    ViewModel.Section2DetailText2,
                    ViewModel.Section2DetailText3);

                this.BindingBuilder
                    .Using<Button, ContactUsDetailViewModel>()
                    .Bind(section2Card.CallButton)
                    .To(ViewModel, x => x.Section2CtaAction)
                    .Apply();
            }
        }

        /// <summary>
        /// The detail and the link are each optional. An empty detailKey skips SetDetail, and an
        /// empty detailLinkString skips the link, leaving only the basic information on the card.
        /// </summary>
        private void InitializeCardData(ContactInfoCard card, string header, string ctaText, string subheader, string subheaderBoldSection, bool showPhoneIcon, string detailKey, string detailValue, string detailLinkString = null, string linkedSubstring = null, Action detailLinkAction = null)
        {
            card.SetBasicInformation(header, ctaText, subheader, subheaderBoldSection, showPhoneIcon);

            if (detailKey.IsNotNullOrEmpty())
            {
                card.SetDetail(detailKey, detailValue);
            }

            if (detailLinkString.IsNotNullOrEmpty())
            {
                var spannableLinkString = new SpannableString(detailLinkString);
                // Only the part of the link string that matches linkedSubstring becomes
                // clickable. Without a substring, the whole string is shown as plain text.
                if (linkedSubstring.IsNotNullOrEmpty())
                {
                    // Matching ignores case, and the span covers the original text. For example,
                    // "Visit our help page" with linkedSubstring "HELP PAGE" gives start 10 and
                    // end 19. ExclusiveExclusive keeps the span from growing over text inserted at
                    // either edge.
                    var linkStartIndex = detailLinkString.IndexOf(linkedSubstring, StringComparison.OrdinalIgnoreCase);
                    var linkEndIndex = linkStartIndex + linkedSubstring.Length;
                    var clickableSpan = new ClickableLinkSpan(detailLinkAction);
                    spannableLinkString.SetSpan(clickableSpan, linkStartIndex, linkEndIndex, SpanTypes.ExclusiveExclusive);
                }

                card.SetDetailLink(spannableLinkString);
            }
        }

        /// <summary>
        /// Span that runs the action it was built with when its text is tapped.
        /// </summary>
        private class ClickableLinkSpan : ClickableSpan
        {
            private readonly Action _clickAction;

            public ClickableLinkSpan(Action clickAction)
            {
                _clickAction = clickAction;
            }

            public override void OnClick(View widget)
            {
                _clickAction.Invoke();
            }
        }
    }
}
