/*
 * Shows the pension Emv screen as a portrait activity. OnCreate runs the base setup, inflates the
 * layout and makes the toolbar the action bar with a back button and a fixed title. It then calls
 * ViewModel.SetUp before reading ViewModel.ChildViewModel for the description link command and the
 * bindings. Static captions come from PensionStrings. Six text views are bound to the child view
 * model's low, medium and high fund-value and yearly-income estimates.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class PensionEmvView : BaseSolsaViaView<PensionEmvViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The content view must be set before the FindViewById calls below, otherwise they
            // return null.
            SetContentView(Resource.Layout.view_pension_emv);
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            //the back button
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true); //show back button
                SupportActionBar.Title = PensionStrings.EmvPageTitle;
            }

            var emvChildView = FindViewById<PensionEmvChildView>(Resource.Id.emvChild);
            // SetUp is called before any use of ViewModel.ChildViewModel below, so keep that order
            // when moving code.
            ViewModel.SetUp();

            // Makes the EmvDescriptionLinkText part of the description tappable, running
            // GrowthRatesInfoCommand and underlined in pension_blue_gradient2. No URL links are
            // passed, so the only tap target is this command mapping.
            emvChildView.LabelDescription.SetUpMultiClickableTextView(
                value: PensionStrings.EmvDescription,
                mappings: new List<KeyValuePair<string, IAsyncCommand>>
                {
                    new KeyValuePair<string, IAsyncCommand>(key: PensionStrings.EmvDescriptionLinkText, value: ViewModel.ChildViewModel.GrowthRatesInfoCommand),
                },
                links: null,
                scaleType: default,
                useUnderline: true,
                colorMode: Resource.Color.pension_blue_gradient2,
                hyperLinkClick: false);

            // Fund Value Header
            emvChildView.LabelFundValueHeader.Text = PensionStrings.EmvFundValuesHeader;
            // The same low, medium and high growth captions label both the fund-value and
            // yearly-income columns, in order one to three.
            emvChildView.LabelFundValueTitleOne.Text = PensionStrings.EmvLowGrowth;
            emvChildView.LabelFundValueTitleTwo.Text = PensionStrings.EmvMediumGrowth;
            emvChildView.LabelFundValueTitleThree.Text = PensionStrings.EmvHighGrowth;

            // Yearly Income Header
            emvChildView.LabelYearlyIncomeHeader.Text = PensionStrings.EmvYearlyIncomeHeader;
            emvChildView.LabelYearlyIncomeTitleOne.Text = PensionStrings.EmvLowGrowth;
            emvChildView.LabelYearlyIncomeTitleTwo.Text = PensionStrings.EmvMediumGrowth;
            emvChildView.LabelYearlyIncomeTitleThree.Text = PensionStrings.EmvHighGrowth;

            emvChildView.LabelDisclaimer.Text = PensionStrings.EmvDisclaimer;

            //Bindings
            BindingBuilder
                .Using<Android.Widget.TextView, IPensionEmvChildViewModel>()
                .Bind(emvChildView.LabelFundValueOne)
                .To(ViewModel.ChildViewModel, x => x.EstimatedFundValueLow)
                .Apply();
            // Each binding ties one text view to one child view model estimate. Views One, Two and
            // Three map to Low, Medium and High, matching the captions set above.
            BindingBuilder
                .Using<Android.Widget.TextView, IPensionEmvChildViewModel>()
                .Bind(emvChildView.LabelFundValueTwo)
                .To(ViewModel.ChildViewModel, x => x.EstimatedFundValueMedium)
                .Apply();
            BindingBuilder
                .Using<Android.Widget.TextView, IPensionEmvChildViewModel>()
                .Bind(emvChildView.LabelFundValueThree)
                .To(ViewModel.ChildViewModel, x => x.EstimatedFundValueHigh)
                .Apply();
            // The yearly income views follow the same Low, Medium and High order as the fund
            // values.
            BindingBuilder
                .Using<Android.Widget.TextView, IPensionEmvChildViewModel>()
                .Bind(emvChildView.LabelYearlyIncomeOne)
                .To(ViewModel.ChildViewModel, x => x.EstimatedIncomeLow)
                .Apply();
            BindingBuilder
                .Using<Android.Widget.TextView, IPensionEmvChildViewModel>()
                .Bind(emvChildView.LabelYearlyIncomeTwo)
                .To(ViewModel.ChildViewModel, x => x.EstimatedIncomeMedium)
                .Apply();
            BindingBuilder
                .Using<Android.Widget.TextView, IPensionEmvChildViewModel>()
                .Bind(emvChildView.LabelYearlyIncomeThree)
                .To(ViewModel.ChildViewModel, x => x.EstimatedIncomeHigh)
                .Apply();
        }
    }
}
