/*
 * Drives the main pension screen, which shows fund values, a monthly value chart, details and
 * manage tabs, and a link to the estimated maturity value screen. On initialization it reads the
 * policy number, registers three load callbacks on the values operation and starts with a loading
 * model. It then dispatches Initialize so that navigation does not happen while the view model is
 * starting. On success, Initialize fills the model with the product and tabs, rebuilds the
 * sections and creates the maturity value action; on failure it shows an alert that returns to the
 * navigation hub. A beneficiary count can arrive before or after the manage tab exists, so it is
 * cached and applied in either order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Charts;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using JetBrains.Annotations;
using MvvmCross.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;
using SolsaVia.Core.ViewModels.Pensions.Tabs;
using PensionStrings = Bellalin.Mobile.ViewModels.Resources.Pension.PensionStrings;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class PensionViewModel : BaseSolsaViaElementBasedViewModel, ISurveyListener
    {
        private string _policyNumber;
        /// <summary>
        /// Null until beneficiaries load, and also null when the result carries no list. The count
        /// is cached so CreateNavigationTabs can apply a value that arrived before the manage tab
        /// was built.
        /// </summary>
        private int? _numberOfBeneficiaries;
        private ElementLargeActionViewModel _emvActionViewModel;
        /// <summary>
        /// Set only when the manage tab is visible; OnBeneficiariesLoaded updates it only once it
        /// exists.
        /// </summary>
        private IPensionManageTabViewModel _pensionManageTabViewModel;
        private readonly IPensionVisibilityBehavior _pensionVisibilityBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IPensionTabViewModelFactory _pensionTabViewModelFactory;
        private readonly IPensionOperation _pensionOperation;
        private readonly IPensionChartOperation _pensionChartOperation;
        private readonly IPensionValuesOperation _pensionValuesOperation;
        /// <summary>
        /// Shared with CreateElements. ViewIsInitializing creates it with IsLoading true, and
        /// Initialize fills it in after a successful load.
        /// </summary>
        private PensionOperationModel _pensionOperationModel;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public override string Title => PensionStrings.PensionTitle;

        [PublicAPI]
        public string FundValueHeader => _pensionValuesOperation.FundValueHeader;

        [PublicAPI]
        public string FundValue => _pensionValuesOperation.FundValue;

        [PublicAPI]
        public bool FundValueHasPositiveValue => _pensionValuesOperation.FundValueHasPositiveValue;

        [PublicAPI]
        public bool ShowDeterministicDetails => _pensionValuesOperation.ShowDeterministicDetails;

        [PublicAPI]
        public string PensionDeterministicDetailsHeader => _pensionValuesOperation.PensionDeterministicDetailsHeader;

        [PublicAPI]
        public bool DisplayFundMonthlyValues => _pensionValuesOperation.DisplayFundMonthlyValues;

        [PublicAPI]
        public ElementTabsViewModel Tabs => _pensionOperation.TabsViewModel;

        [PublicAPI]
        public ElementLargeActionViewModel EmvActionViewModel
        {
            get => _emvActionViewModel;
            // SetProperty raises change notification, so the view picks up the action that is
            // created after loading.
            private set => SetProperty(ref _emvActionViewModel, value);
        }

        [PublicAPI]
        public AreaChartViewModel FundMonthlyValues { get; private set; }

        public PensionViewModel(
            IPensionVisibilityBehavior pensionVisibilityBehavior,
            IAnalyticsTracker analyticsTracker,
            IPensionOperation pensionOperation,
            IPensionChartOperation pensionChartOperation,
            IPensionValuesOperation pensionValuesOperation,
            IPensionTabViewModelFactory pensionTabViewModelFactory,
            IBackgroundThreadDispatcher backgroundThreadDispatcher,
            IUserFeedbackComponent userFeedbackComponent)
        {
            _pensionVisibilityBehavior = pensionVisibilityBehavior;
            _analyticsTracker = analyticsTracker;
            _pensionTabViewModelFactory = pensionTabViewModelFactory;
            _pensionOperation = pensionOperation;
            _pensionChartOperation = pensionChartOperation;
            _pensionValuesOperation = pensionValuesOperation;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            // On each appearance, asks the feedback component whether to offer a survey, passing
            // this view model (an ISurveyListener) and a fixed view name.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var pensionData = GetNavigationContext<PolicyNumberNavigationData>();
            // Stored so that Initialize, which runs on the dispatcher, can use it.
            _policyNumber = pensionData.PolicyNumber;

            // The callbacks are registered before Initialize is dispatched, so any loads started
            // by InitializeValues can reach them.
            _pensionValuesOperation.OnBeneficiariesLoaded = OnBeneficiariesLoaded;
            _pensionValuesOperation.OnPensionLoaded = OnPensionLoaded;
            _pensionValuesOperation.OnProjectionLoaded = OnProjectionLoaded;

            // Starting with a loading model lets CreateElements show a loading state before any
            // data arrives.
            _pensionOperationModel =  new PensionOperationModel
            {
                IsLoading = true
            };

            // Dispatch to avoid calling IMvxNavigationService.Navigate during IViewModel.Start()
            _backgroundThreadDispatcher.Dispatch(() => Initialize(_policyNumber));

            _analyticsTracker.ReportAppState(PensionTags.PensionPageTag);

            _userFeedbackComponent.ResetTimer();
        }

        /// <summary>
        /// Built from the shared model, so the output depends on whether Initialize has filled that
        /// model yet.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() => _pensionOperation.CreateElementSections(_pensionOperationModel);

        private async Task Initialize(string policyNumber)
        {
            // The null-conditional call skips the progress popup when no presenter is set; the
            // dismissal below does the same.
            SimplePopupPresenter?.ShowProgress(CommonStrings.FirstLoadingMessage);

            // True means the pension values loaded; any other result leads to the error alert.
            var initResult = await _pensionValuesOperation.InitializeValues(policyNumber);

            SimplePopupPresenter?.DismissProgress();

            if (initResult)
            {
                //Must call this to avoid a race condition which can sometimes cause a null 
                //reference exception regarding the platform's view
                await RaiseAllPropertiesChanged();

                // The model is filled before CreateElements runs, so the rebuilt sections use the
                // loaded product and tabs. Assigning ElementSections then replaces the loading
                // sections.
                _pensionOperationModel.PensionProduct = _pensionValuesOperation.PensionProduct;
                _pensionOperationModel.IsLoading = false;
                _pensionOperationModel.Tabs = CreateNavigationTabs();

                ElementSections = CreateElements();
                // Created only after a successful load. Its auto-resetting command runs the
                // navigation to the maturity value screen.
                EmvActionViewModel = new ElementLargeActionViewModel(
                        PensionStrings.PensionEstimatedWorthHeader,
                        PensionStrings.PensionEstimatedWorthMessage,
                        null,
                        new NonMvvmCrossAutoResettingAsyncCommand(NavigateToEstimatedMaturityValue),
                        null,
                        null,
                        ElementLargeActionStyle.RightArrow);
            }
            else
            {
                ShowErrorAlert();
            }
        }

        private void ShowErrorAlert()
        {
            // The alert's only button resets navigation to the hub root, so a failed load takes
            // the user away from the pension screen.
            var alert = new AlertViewModel
            {
                Title = ErrorStrings.GenericErrorMessageTitle,
                Message = ErrorStrings.GenericErrorMessageContent,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                {
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>(null);
                    return Task.CompletedTask;
                }))
            };

            SimplePopupPresenter.ShowAlert(alert);
        }

        private IList<ElementTabViewModel> CreateNavigationTabs()
        {
            // The details tab always comes first, and the manage tab is appended second only when
            // the visibility behaviour allows it.
            var tabs = new List<ElementTabViewModel>
            {
                new ElementTabViewModel(PensionStrings.PensionDetailsTabTitle,
                                        _pensionTabViewModelFactory.CreatePensionDetailsTabViewModel(_pensionValuesOperation.PensionProduct),
                                        GetType())
            };

            if (_pensionVisibilityBehavior.ManageTabVisible)
            {
                _pensionManageTabViewModel = _pensionTabViewModelFactory.CreatePensionManageTabViewModel(_pensionValuesOperation.PensionProduct);
                // Applies a count that arrived before this tab existed; a count that arrives later
                // goes straight to the tab through OnBeneficiariesLoaded. For example, if 3
                // beneficiaries loaded first, the new tab is given 3 here.
                if (_numberOfBeneficiaries.HasValue)
                {
                    _pensionManageTabViewModel.UpdateBeneficiaries(_numberOfBeneficiaries);
                }
                // If the factory returns some other IPensionManageTabViewModel implementation, the
                // "as" cast hands the tab null.
                tabs.Add(new ElementTabViewModel(PensionStrings.PensionManageTabTitle,
                                                 _pensionManageTabViewModel as PensionManageTabViewModel,
                                                 GetType()));
            }

            return tabs;
        }

        private void OnBeneficiariesLoaded(Bellalin.Mobile.Services.ServiceResult<Bellalin.Mobile.Services.Pension.Model.BeneficiariesResult> data)
        {
            // A null result or null result data is ignored and any earlier count is kept. A null
            // beneficiary list sets the count to null.
            if (data?.ResultData != null)
            {
                _numberOfBeneficiaries = data.ResultData.Beneficiaries?.Count;
                _pensionManageTabViewModel?.UpdateBeneficiaries(_numberOfBeneficiaries);
            }
        }

        private void OnPensionLoaded(Bellalin.Mobile.Services.ServiceResult<Bellalin.Mobile.Services.Pension.Model.PensionResult> data)
        {
            // The chart combines the loaded product with the monthly value changes from this
            // result.
            FundMonthlyValues = _pensionChartOperation.GetMonthlyFundValuesChartData(_pensionValuesOperation.PensionProduct,
                data.ResultData.Pension.MonthlyValueChange);
            RaisePropertyChanged(nameof(DisplayFundMonthlyValues));
        }

        private void OnProjectionLoaded(Bellalin.Mobile.Services.ServiceResult<Bellalin.Mobile.Services.Pension.Model.ProjectionResult> data)
        {
            // Only a result that carries data refreshes ShowDeterministicDetails.
            if (data?.ResultData != null)
            {
                RaisePropertyChanged(nameof(ShowDeterministicDetails));
            }
        }

        private Task NavigateToEstimatedMaturityValue()
        {
            _analyticsTracker.ReportUserAction(PensionTags.EmvTappedActionTag);

            // PensionEmvViewModel.SetUp reads this secure policy number from its navigation
            // context.
            var navigationData = new SecurePolicyNumberNavigationData
            {
                SecurePolicyNumber = _pensionValuesOperation.PensionProduct.SecurePolicyNumber
            };

            SimpleNavigator.NavigateTo<PensionEmvViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        /// <summary>
        /// Every shown survey is reported with the same tag, whatever view name is passed.
        /// </summary>
        public void OnSurveyShown(string viewName) => _analyticsTracker.ReportUserAction(PensionTags.QualtricsTag);
    }
}
