/*
 * Displays a replacement quote: a header title and value, a QuoteSummaryView filled from the view
 * model's summary, and a list of information items in a RecyclerView. Every value is copied from
 * the view model once in OnCreate. Nothing here subscribes to later changes, so updates made after
 * creation do not reach the screen.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class QuoteDetailView : BaseSolsaViaView<QuoteDetailViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.layout_quote_details);
            SetupToolbar(ViewTitleStrings.QuoteDetailsTitle);
            
            var headerTitleText = FindViewById<TextView>(Resource.Id.textViewHeaderTitle);
            var headerValueText = FindViewById<TextView>(Resource.Id.textViewHeaderValue);
            var quoteSummaryView = FindViewById<QuoteSummaryView>(Resource.Id.quoteSummaryView);
            var recyclerViewInformation = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerInformation);

            var header = ViewModel.HeaderViewModel;
            headerTitleText.SetTextAndFont(header.Title, FontStyle.MonserratBold);
            headerValueText.SetTextAndFont(header.Value, FontStyle.MonserratSemiBold);

            // Each summary property goes straight into a QuoteSummaryView setter, which applies
            // the text and its font. The target labels already exist because the summary view
            // looked them up when the layout was inflated.
            var summary = ViewModel.SummaryViewModel;
            
            quoteSummaryView.QuoteReferenceText = summary.QuoteReference;
            quoteSummaryView.CurrentInstallmentText = summary.CurrentInstallment;
            quoteSummaryView.NewInstallmentText = summary.NewInstallment;
            quoteSummaryView.CurrentRegistrationText = summary.CurrentRegistration;
            quoteSummaryView.NewRegistrationText = summary.NewRegistration;
            quoteSummaryView.DateText = summary.ReplacementDate;
            quoteSummaryView.CurrentYearlyInstallment = summary.CurrentPremiumMessage;
            quoteSummaryView.NewYearlyInstallment = summary.NewPremiumMessage;
            quoteSummaryView.PremiumValue = summary.ChangeInPremium;
            quoteSummaryView.PremiumTitle = summary.ChangeInPremiumMessage;

            // The list gets a vertical LinearLayoutManager and is made non-focusable with nested
            // scrolling off, so it neither takes focus nor scrolls on its own within the screen.
            recyclerViewInformation.SetAdapter(new QuoteDetailsAdapter(this, null, ViewModel.InformationViewModel));
            recyclerViewInformation.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this));
            recyclerViewInformation.Focusable = false;
            recyclerViewInformation.SetNestedScrolling(false);
            Progress = ViewModel.JourneyProgress;
        }
    }
}
