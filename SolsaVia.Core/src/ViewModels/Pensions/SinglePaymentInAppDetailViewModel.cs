/*
 * Drives the details step of the in-app single payment flow. It reads the policy numbers passed in
 * navigation and reports page analytics. On first appearance it wires a set of commands into an
 * operation that renders the page. The operation model bundles call-us, help, tax-relief and
 * information-popup commands, while this view model keeps the popups and the onward navigation
 * itself. ViewIsInitializing must run before ViewIsAppearing, because the latter reads the
 * navigation data stored there, and the Next command carries the same policy numbers forward to
 * the fund allocation step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public partial class SinglePaymentInAppDetailViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Position of this page in the progress indicator, passed to the progress element creator
        /// when the page first appears.
        /// </summary>
        private const int CurrentStep = 1;
        private ElementProgressIndicatorViewModel _progressIndicatorViewModel;
        /// <summary>
        /// Guards ViewIsAppearing so the commands, progress indicator and operation are built once,
        /// even when the appearing event fires more than once.
        /// </summary>
        private bool _isOperationInitialized;
        /// <summary>
        /// Set in ViewIsInitializing. If no navigation context was supplied it stays null, and the
        /// null-conditional reads below then yield null policy numbers.
        /// </summary>
        private PolicyNumberNavigationData _navigationData;

        /// <summary>
        /// Public so the view can reach the operation, which receives this view model as its
        /// container and the operation model during first appearance.
        /// </summary>
        public readonly ISinglePaymentInAppDetailOperation Operation;
        /// <summary>
        /// Null until the page first appears, since it is created in ViewIsAppearing rather than in
        /// the constructor.
        /// </summary>
        public IAsyncCommand ExitCommand { get; private set; }

        private readonly ISinglePaymentInAppDetailResources _resources;
        private readonly ICommonCtaResources _commonCtaResources;
        private readonly ISinglePaymentCommandCreator _commandCreator;
        private readonly IDeviceInfo _deviceInfo;
        private readonly ISinglePaymentProgressElementCreator _singlePaymentProgressElementCreator;

        public ElementProgressIndicatorViewModel ProgressIndicatorViewModel
        {
            get => _progressIndicatorViewModel;
            private set => SetProperty(ref _progressIndicatorViewModel, value);
        }

        public SinglePaymentInAppDetailViewModel(IAnalyticsTracker analyticsTracker,
                                                 ISinglePaymentInAppDetailOperation singlePaymentInAppDetailOperation,
                                                 ISinglePaymentInAppDetailResources singlePaymentInAppDetailResources,
                                                 ICommonCtaResources commonCtaResources,
                                                 ISinglePaymentCommandCreator singlePaymentCommandCreator,
                                                 IDeviceInfo deviceInfo,
                                                 ISinglePaymentProgressElementCreator singlePaymentProgressElementCreator) : base(analyticsTracker)
        {
            Operation = singlePaymentInAppDetailOperation;
            _resources = singlePaymentInAppDetailResources;
            _commonCtaResources = commonCtaResources;
            _commandCreator = singlePaymentCommandCreator;
            _deviceInfo = deviceInfo;
            _singlePaymentProgressElementCreator = singlePaymentProgressElementCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Stored once here and reused by the help command and by PerformNext, rather than read
            // again.
            _navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.DetailsPageTag);
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            // Only the first appearance builds the model, so later appearances keep the existing
            // commands and operation state.
            if (!_isOperationInitialized)
            {
                ExitCommand = _commandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.DetailsExitActionTag);

                // Null-conditional reads, so a missing navigation context gives null numbers here
                // instead of an exception.
                var policyNumber = _navigationData?.PolicyNumber;
                var securePolicyNumber = _navigationData?.SecurePolicyNumber;

                // Commands for page-local popups and navigation point at methods below. The
                // call-us, tax-relief and help commands come from the creator, each with its own
                // analytics tag so the different taps can be told apart.
                var operationModel = new SinglePaymentInAppDetailOperationModel
                {
                    PrePaymentFormWhyCommand = new NonMvvmCrossAsyncCommand(ShowPrePaymentFormInformation),
                    CompanyPaymentsCallCommand = _commandCreator.CreateCallUsCommand(SinglePaymentInAppTags.DetailsCallUsActionTag),
                    UnemployedPaymentsCallCommand = _commandCreator.CreateCallUsCommand(SinglePaymentInAppTags.DetailsUnemployedCallUsActionTag),
                    NonUkStatusCallCommand = _commandCreator.CreateCallUsCommand(SinglePaymentInAppTags.DetailsCallUsOutsideUkActionTag),
                    EmploymentStatusCommand = new NonMvvmCrossAsyncCommand(ShowEmploymentStatusInformation),
                    ResidentialStatusCommand = new NonMvvmCrossAsyncCommand(ShowResidentialStatusInformation),
                    NonUkResidentCommand = new NonMvvmCrossAsyncCommand(ShowNonUkResidentError),
                    NextCommand = new NonMvvmCrossAsyncCommand<string>(PerformNext),
                    LearnMoreCommand = _commandCreator.CreateTaxReliefCommand(
                        SinglePaymentInAppTags.TaxReliefLearnMoreActionTag,
                        SinglePaymentInAppTags.TaxReliefInformationUrlTappedTag),
                    NeedHelpCommand = _commandCreator.CreateNeedsHelpCommand(
                        policyNumber,
                        securePolicyNumber,
                        SinglePaymentInAppTags.DetailsNeedHelpActionTag),
                    SourceOfFundsCommand = new NonMvvmCrossAsyncCommand(ShowSourceOfFundsInformation),
                };

                ProgressIndicatorViewModel = _singlePaymentProgressElementCreator.CreateProgressIndicatorViewModel(CurrentStep);

                // The container is assigned before Initialize is called. The flag is set last, so
                // if Initialize throws it stays false and the whole block runs again on the next
                // appearance.
                Operation.ContainingViewModel = this;
                Operation.Initialize(operationModel);
                _isOperationInitialized = true;
            }
        }

        /// <summary>
        /// Reports the tap, then shows the pre-payment form explanation as a simple alert. The OK
        /// button has a null command, so no further action is attached to it.
        /// </summary>
        private Task ShowPrePaymentFormInformation()
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsPrePaymentFormActionTag);
            var alertViewModel = new AlertViewModel()
            {
                Title = _resources.PrePaymentDescriptionToolTipTitle,
                Message = _resources.PrePaymentToolTipDescription,
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };

            SimplePopupPresenter.ShowAlert(alertViewModel);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Same alert pattern using the employment status texts, without reporting a user action.
        /// </summary>
        private Task ShowEmploymentStatusInformation()
        {
            var alertViewModel = new AlertViewModel
            {
                Title = _resources.EmploymentStatusToolTipTitle,
                Message = _resources.EmploymentStatusToolTipDescriptions,
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };
            SimplePopupPresenter.ShowAlert(alertViewModel);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Same alert pattern using the source-of-funds texts, with no analytics call.
        /// </summary>
        private Task ShowSourceOfFundsInformation()
        {
            var alertViewModel = new AlertViewModel
            {
                Title = _resources.SourceOfFundsInformationTitle,
                Message = _resources.SourceOfFundsInformation,
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };
            SimplePopupPresenter.ShowAlert(alertViewModel);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Same alert pattern using the residential status texts.
        /// </summary>
        private Task ShowResidentialStatusInformation()
        {
            var alertViewModel = new AlertViewModel
            {
                Title = _resources.ResidentialStatusToolTipTitle,
                Message = _resources.ResidentialStatusToolTipDescription,
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };
            SimplePopupPresenter.ShowAlert(alertViewModel);

            return Task.CompletedTask;
        }

        private Task ShowNonUkResidentError()
        {
            // Only iOS tablets get the plain-text version, and every other device gets the version
            // with a tappable call-us link. For example, an Android tablet fails the platform
            // check, so the negated condition is true and the link elements are used.
            var alertElements = !(_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet && _deviceInfo.Platform == Platform.iOS) ? CreateNonUkResidentErrorElements() : CreateNonUkResidentErrorElementsTablet();

            var alertViewModel = new ElementBasedAlertViewModel
            {
                ElementViewModels = alertElements,
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };
            SimplePopupPresenter.ShowElementBasedAlert(alertViewModel);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds a title plus a message with a bold call-us link. The link reuses the outside-UK
        /// call-us tag, so taps here and on the page's non-UK call button are reported under the
        /// same tag.
        /// </summary>
        private List<ElementViewModel> CreateNonUkResidentErrorElements()
        {
            var links = new List<KeyValuePair<string, IAsyncCommand>>
            {
                new KeyValuePair<string, IAsyncCommand>(_resources.CallUsLinkText,
                    _commandCreator.CreateCallUsCommand(SinglePaymentInAppTags.DetailsCallUsOutsideUkActionTag))
            };

            var linksView = new ElementLinksViewModel(links, _resources.ResidentialStatusAlertMessage)
            {
                CanTallyLinksAfterText = true,
                LinksTextStyle = ElementTextStyle.BoldBlack
            };

            return new List<ElementViewModel>
            {
                new ElementTextViewModel(_resources.ResidentialStatusAlertTitle, ElementTextStyle.H4Black),
                linksView
            };
        }

        /// <summary>
        /// Tablet variant: same title but a separate message resource and no link, so the only
        /// action in the popup is OK.
        /// </summary>
        private List<ElementViewModel> CreateNonUkResidentErrorElementsTablet()
        {
            return new List<ElementViewModel>
            {
                new ElementTextViewModel(_resources.ResidentialStatusAlertTitle, ElementTextStyle.H4Black),
                new ElementTextViewModel(_resources.ResidentialStatusAlertMessageTablet, ElementTextStyle.Regular14SecondaryBlack)
            };
        }

        /// <summary>
        /// The string argument from the generic command is not used. A new navigation object takes
        /// the two stored policy numbers, so the fund allocation page gets the same identifiers
        /// this page was opened with, encoded as a dictionary for the navigator.
        /// </summary>
        private Task PerformNext(string s)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsNextActionTag);

            var navigationData = new PolicyNumberNavigationData
            {
                PolicyNumber = _navigationData?.PolicyNumber,
                SecurePolicyNumber = _navigationData?.SecurePolicyNumber,
            }.EncodeIntoDictionary();

            SimpleNavigator.NavigateTo<SinglePaymentInAppFundAllocationViewModel>(navigationData);

            return Task.CompletedTask;
        }
    }
}
