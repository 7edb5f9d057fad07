/*
 * Binds the top row of a quote summary: an icon, a title, the premium amount and its frequency,
 * and a button. The button's text and command both come from the display data's CallToAction pair.
 * Each bind stores the command, and the click handler runs whichever command was stored last, so a
 * recycled holder acts for the item it currently shows.
 */
using System;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Icon;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Google.Android.Material.Button;

namespace SolsaVia.Droid.Views.Explore
{
    public class NewBusinessQuoteSummaryHeaderViewHolder : BaseViewHolder<NewBusinessQuoteSummaryHeaderDisplayData>
    {
        private IAsyncCommand _callToActionCommand;
        private readonly RoundedIconView _roundedIconQuoteSummary;
        private readonly TextView _labelNewBusinessQuoteSummaryHeaderTitle;
        private readonly TextView _labelNewBusinessQuoteSummaryHeaderPremiumAmount;
        private readonly TextView _labelNewBusinessQuoteSummaryHeaderPremiumDuration;
        private readonly MaterialButton _buttonReviewAndPurchase;


        public NewBusinessQuoteSummaryHeaderViewHolder(
            View view)
            : base(view)
        {
            _roundedIconQuoteSummary = view.FindViewById<RoundedIconView>(Resource.Id.view_rounded_icon_quote_summary);
            _labelNewBusinessQuoteSummaryHeaderTitle = view.FindViewById<TextView>(Resource.Id.label_new_business_quote_summary_header_title);
            _labelNewBusinessQuoteSummaryHeaderPremiumAmount = view.FindViewById<TextView>(Resource.Id.label_new_business_quote_summary_header_premium_amount);
            _labelNewBusinessQuoteSummaryHeaderPremiumDuration = view.FindViewById<TextView>(Resource.Id.label_new_business_quote_summary_header_premium_duration);
            _buttonReviewAndPurchase = view.FindViewById<MaterialButton>(Resource.Id.button_review_and_purchase);
        }

        public override void BindViewHolder(NewBusinessQuoteSummaryHeaderDisplayData dataSource)
        {
            // Item2 of CallToAction is the command and Item1 is the button text. Storing the
            // command here makes clicks act on the item bound most recently.
            _callToActionCommand = dataSource.CallToAction.Item2;

            _roundedIconQuoteSummary.SetIconImage(dataSource.IconName);

            _labelNewBusinessQuoteSummaryHeaderTitle.Text = dataSource.Header;
            _labelNewBusinessQuoteSummaryHeaderPremiumAmount.Text = dataSource.Premium;
            _labelNewBusinessQuoteSummaryHeaderPremiumDuration.Text = dataSource.Frequency;
            _buttonReviewAndPurchase.Text = dataSource.CallToAction.Item1;

            // Removing the handler before adding it keeps exactly one handler attached, however
            // often a recycled holder is rebound. Without the removal, each bind would add another
            // call per click.
            _buttonReviewAndPurchase.Click -= ButtonReviewAndPurchaseOnClick;
            _buttonReviewAndPurchase.Click += ButtonReviewAndPurchaseOnClick;
        }


        private void ButtonReviewAndPurchaseOnClick(
            object sender,
            EventArgs eventArgs)
        {
            // The task is not awaited, so the handler returns at once and the command runs on its
            // own.
            _callToActionCommand.ExecuteAsync(null).ConfigureAwait(false);
        }
    }
}
