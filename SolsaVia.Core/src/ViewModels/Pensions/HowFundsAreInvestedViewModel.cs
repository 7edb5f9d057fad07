/*
 * Shows how a pension policy's funds are invested, as element sections plus a chart, and loads the
 * data off the main thread. ViewIsInitializing marks the view as loading, shows a progress popup
 * and dispatches InitializePensionValues to a background thread. Until that finishes,
 * CreateElements returns two empty placeholder sections. When the fund operation returns chart
 * data, the main thread stores it, rebuilds the sections through the operation and raises change
 * notifications for all properties. When it returns null, an error alert sends the user back to
 * the pension screen. The change-investments link opens an authenticated web journey for the
 * policy.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Charts;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class HowFundsAreInvestedViewModel : BaseSolsaViaElementBasedViewModel
    {
        private ChartViewModel _chartData;

        /// <summary>
        /// True from ViewIsInitializing until the background load reports back on the main thread,
        /// and while it is true CreateElements yields only placeholders.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Assigned each time CreateElements runs and read by ChangeYourInvestmentsAction, so that
        /// action relies on CreateElements having run first.
        /// </summary>
        private string _policyNumber;

        private readonly IHowFundsAreInvestedOperation _fundsOperation;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebNavigator _webNavigator;

        public override string Title => ViewTitleStrings.HowFundsAreInvestedTitle;

        public ChartViewModel ChartData
        {
            get => _chartData;
            set => SetProperty(ref _chartData, value);
        }

        public HowFundsAreInvestedViewModel(
            IHowFundsAreInvestedOperation fundsOperation,
            IBackgroundThreadDispatcher backgroundThreadDispatcher,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IBasicRepository<Customer> customerRepository,
            IWebNavigator webNavigator,
            IAnalyticsTracker analyticsTracker)
        {
            _fundsOperation = fundsOperation;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _loading = true;
            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);
            _analyticsTracker.ReportAppState(PensionTags.HowYourFundsAreInvestedPageTag);

            _backgroundThreadDispatcher.Dispatch(() => InitializePensionValues());
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Read before the loading check, so _policyNumber is filled even on the placeholder
            // pass.
            _policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;

            if (_loading)
            {
                return GetEmptyState();
            }

            // The model hands the operation the analytics tags for each fund tooltip, the
            // factsheet link and the fund-name accordion, plus the callback used for the
            // change-investments link.
            var model = new HowFundsAreInvestedOperationModel
            {
                FundActionTags = new FundAllocationElementActionTags(
                    PensionTags.HowYourFundsAreInvestedUnitsHeldTooltipTappedActionTag,
                    PensionTags.HowYourFundsAreInvestedUnitPriceTooltipTappedActionTag,
                    PensionTags.HowYourFundsAreInvestedAllocationTooltipTappedActionTag,
                    PensionTags.HowYourFundsAreInvestedFundRiskLevelTooltipTappedActionTag,
                    PensionTags.HowYourFundsAreInvestedSeeFundFactsheetTappedActionTag),
                FundNameAccordionTappedActionTag = PensionTags.HowYourFundsAreInvestedSeeFundNameAccordionTappedActionTag,
                OpenUrlAction = ChangeYourInvestmentsAction
            };

            return _fundsOperation.CreateElementSections(model);
        }

        private IList<ElementSectionViewModel> GetEmptyState()
        {
            // Two sections keyed 0 and 1, with nothing else set on them, are returned while data
            // is still loading.
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = 0
                },
                new ElementSectionViewModel
                {
                    SectionKey = 1
                }
            };
        }

        private async Task InitializePensionValues()
        {
            var policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            // The second argument is passed as true, and a null result is treated below as a
            // failed load.
            var chartData = await _fundsOperation.InitializePensionValues(policyNumber, true);

            // The popup, the loading flag, the bound properties and navigation are all changed
            // inside this main-thread callback because the load ran on a background thread.
            MainThreadComponent.RunOnMainThread(() =>
             {
                 SimplePopupPresenter.DismissProgress();
                 // Cleared before CreateElements is called below, because otherwise it would
                 // return the empty placeholder sections again.
                 _loading = false;

                 if (chartData != null)
                 {
                     ChartData = chartData;
                     ElementSections = CreateElements();
                     RaiseAllPropertiesChanged();
                     return;
                 }
                 
                 SimplePopupPresenter.ShowAlert(new AlertViewModel
                 {
                     Title = ErrorStrings.GenericErrorMessageTitle,
                     Message = ErrorStrings.GenericErrorMessageContent,
                     NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                     {
                         // The OK action returns to an existing PensionViewModel or creates one,
                         // passing the same policy number encoded as navigation data.
                         SimpleNavigator.NavigateBackToOrNew<PensionViewModel>(new PolicyNumberNavigationData
                         {
                             PolicyNumber = policyNumber
                         }.EncodeIntoDictionary());
                         return Task.CompletedTask;
                     }))
                 });
             });
        }

        private async Task ChangeYourInvestmentsAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.HowYourFundsAreInvestedChangeInvestmentTappedActionTag);

            var customer = await _customerRepository.Get<Customer>();

            var secureExternalPolicyNumber = customer?.GetSecureExternalPolicyNumber(_policyNumber);

            // Nothing is opened when there is no stored customer or no secure external number for
            // the policy, though the analytics action has already been reported.
            if (customer != null && secureExternalPolicyNumber.IsNotNullOrEmpty())
            {
                var path = string.Format(PensionPaths.MyMoneyInvestmentPathFormat, secureExternalPolicyNumber);
                var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
                // The URL is opened only for a successful journey with a non-null Uri, and any
                // other outcome ends the action without feedback.
                if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
                {
                    _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
                }
            }
        }
    }
}
