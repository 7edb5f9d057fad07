/*
 * Shows a pension payment breakdown that is loaded in the background. ViewIsInitializing reports
 * analytics, shows progress and dispatches InitializePensionValues, which initializes the
 * operation for the navigated policy number and then, on the main thread, either shows an error
 * alert or rebuilds ElementSections. CreateElements picks one of three layouts from the loading
 * flags and the operation's data: an empty section while loading or after failure, a two-tab view
 * when last-twelve-months data is present, or the all-time tab's sections alone. Each tab's
 * content comes from the tab factory, fed with operation data and one of two color palettes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using PensionStrings = SolsaVia.Core.StringResources.PensionStrings;
using Bellalin.Mobile.Presentation.Elements.Details;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class YourPaymentBreakdownViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// _loading is true from initialization until the background load returns; _loadingFailed
        /// is set only by ShowErrorAlert.
        /// </summary>
        private bool _loadingFailed;
        private bool _loading;
        
        public override string Title => PensionStrings.YourPaymentBreakdownTitle;

        private readonly IYourPaymentBreakdownOperation _paymentBreakdownOperation;
        private readonly IPensionTabViewModelFactory _tabViewModelFactory;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;

        // Chart represents each axis segment with different color, so if there are too much segments they will be repeated
        // Colors "when you retire"
        private readonly string[] _allTimeColors = {
            "#1A61BD",
            "#294682",
            "#44C0FF",
            "#73C8D4",
            "#BFE6EB",
            "#009AB1"
        };

        // Colors "last 12 months"
        private readonly string[] _twelveMonthsColors = {
            "#FFBC00",
            "#FF6A00",
            "#F20098",
            "#C01869",
            "#AA12B8"
        };

        public YourPaymentBreakdownViewModel(
            IYourPaymentBreakdownOperation paymentBreakdownOperation,
            IPensionTabViewModelFactory tabViewModelFactory,
            IAnalyticsTracker analyticsTracker,
            IBackgroundThreadDispatcher backgroundThreadDispatcher,
            IWebNavigator webNavigator)
        {
            _paymentBreakdownOperation = paymentBreakdownOperation;
            _tabViewModelFactory = tabViewModelFactory;
            _analyticsTracker = analyticsTracker;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _analyticsTracker.ReportAppState(PensionTags.YourPaymentBreakdownPageTag);

            // Set before dispatching so a CreateElements call during loading yields the empty
            // section.
            _loading = true;
            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);

            _backgroundThreadDispatcher.Dispatch(async () => await InitializePensionValues());
        }

        private async Task InitializePensionValues()
        {
            // The policy number is read from the navigation context at load time on the background
            // thread and is not kept in a field.
            var policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            await _paymentBreakdownOperation.Initialize(policyNumber);

            MainThreadComponent.RunOnMainThread(() =>
            {
                // Progress is dismissed and _loading cleared for both outcomes before the branch.
                SimplePopupPresenter.DismissProgress();
                _loading = false;

                // A null AllTime is the only failure check; missing twelve-month data is not
                // treated as an error and only drops the tabs.
                if (_paymentBreakdownOperation.AllTime == null)
                {
                    ShowErrorAlert();
                }
                else
                {
                    ElementSections = CreateElements();
                    RaiseAllPropertiesChanged();
                }
            });
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Trace: not loading, not failed, LastTwelveMonths non-null and
            // PensionFundMonthlyLoaded true gives one section with key 0 holding a collection with
            // the tabs element. If either of those two checks fails, the all-time tab view model
            // is built and its own ElementSections are returned directly.
            return _loading || _loadingFailed
                ? GetEmptyListWithSections(1)
                : _paymentBreakdownOperation.LastTwelveMonths != null && _paymentBreakdownOperation.PensionFundMonthlyLoaded
                    ? new List<ElementSectionViewModel>
                    {
                        new ElementSectionViewModel
                        {
                            SectionKey = 0,
                            ElementCollections = new List<ElementCollectionViewModel>
                            {
                                new ElementCollectionViewModel
                                {
                                    Elements = new List<ElementViewModel>
                                    {
                                        CreateTabs()
                                    }
                                }
                            }
                        }
                    }
                    : _tabViewModelFactory.CreateYourPaymentBreakdownTabViewModel(
                        _paymentBreakdownOperation.AllTime,
                        _paymentBreakdownOperation.PensionProduct,
                        _paymentBreakdownOperation.AllTimeHeading,
                        PensionStrings.YourPaymentBreakdownPensionValueText,
                        _paymentBreakdownOperation.AllTimeFundValue,
                        _allTimeColors,
                        _webNavigator).ElementSections;
        }

        /// <summary>
        /// Builds sectionCount empty sections keyed 0 to sectionCount-1; a count of 0 or less
        /// returns an empty list. It is only called here with 1.
        /// </summary>
        private IList<ElementSectionViewModel> GetEmptyListWithSections(int sectionCount)
        {
            var sections = new List<ElementSectionViewModel>();

            for (var i = 0; i < sectionCount; i++)
            {
                sections.Add(new ElementSectionViewModel
                {
                    SectionKey = i
                });
            }

            return sections;
        }

        private ElementTabsViewModel CreateTabs() 
        {
            // Charts get all data at the time of the view model creation. If we want the chart to run the animation they
            // need to be instantiated every time the user switch the tab. Otherwise, if instance already exists the chart
            // instance will contain old data.
            var lastTwelveMonthsTabViewModel = _tabViewModelFactory.CreateYourPaymentBreakdownTabViewModel(
                _paymentBreakdownOperation.LastTwelveMonths,
                _paymentBreakdownOperation.PensionProduct,
                _paymentBreakdownOperation.LastTwelveMonthsHeading, 
                _paymentBreakdownOperation.LastTwelveMonthsSubheading,
                _paymentBreakdownOperation.LastTwelveMonthsFundValue,
                _twelveMonthsColors,
                _webNavigator);

            // The all-time tab takes a fixed pension value string as its subheading, while the
            // twelve-month tab takes its subheading from the operation.
            var allTimeTabViewModel = _tabViewModelFactory.CreateYourPaymentBreakdownTabViewModel(
                _paymentBreakdownOperation.AllTime,
                _paymentBreakdownOperation.PensionProduct, 
                _paymentBreakdownOperation.AllTimeHeading,
                PensionStrings.YourPaymentBreakdownPensionValueText, 
                _paymentBreakdownOperation.AllTimeFundValue,
                _allTimeColors,
                _webNavigator);

            // "All time" is the first tab and is selected by the index 0.
            return new ElementTabsViewModel(
                new List<ElementTabViewModel>
                {
                    new ElementTabViewModel(
                        PensionStrings.YourPaymentBreakdownTabAllTime,
                        allTimeTabViewModel,
                        GetType()),
                    new ElementTabViewModel(
                        PensionStrings.YourPaymentBreakdownTabPast12Months,
                        lastTwelveMonthsTabViewModel,
                        GetType())
                },
                0,
                new ElementMargins(
                    top: ElementMargin.Large2X,
                    right: ElementMargin.Large,
                    bottom: ElementMargin.Large2X));
        }

        /// <summary>
        /// Sets _loadingFailed so later CreateElements calls keep returning the empty section; OK
        /// navigates back to an existing or new PensionViewModel with this screen's navigation
        /// data.
        /// </summary>
        private void ShowErrorAlert()
        {
            _loadingFailed = true;

            var customerServiceAlertViewModel = new AlertViewModel
            {
                Title = ErrorStrings.GenericErrorMessageTitle,
                Message = ErrorStrings.GenericErrorMessageContent,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                {
                    SimpleNavigator.NavigateBackToOrNew<PensionViewModel>(NavigationData);
                    return Task.CompletedTask;
                }))
            };

            SimplePopupPresenter.ShowAlert(customerServiceAlertViewModel);
        }
    }
}
