/*
 * Presents the detail screen for one motor policy and keeps it current. After the base
 * initialization it builds the display model through the injected details creator, passing a renew
 * command and, when more than one vehicle is insured, one tappable row per vehicle. It also sets
 * the title from the product variant. At construction it subscribes to SuccessfulMtaJourney events
 * on the bus. Each such event may show an app-review prompt, which is stored in the user-activity
 * record so it happens at most once, and then rebuilds the display model. The feedback component
 * gets this instance as its survey listener each time the view becomes visible.
 */
#region
using System;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.AppReview;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Components.Environment;
using SolsaVia.Core.Behaviors;
using SolsaVia.Core.Behaviors.Web;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Commands;
using System.Threading.Tasks;
using SolsaVia.Core.Models;
using SolsaVia.Core.Services;
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using System.Linq;
using SolsaVia.Core.ViewModels.NavigationData;
using Bellalin.Mobile.Application.Support.Extensions;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor;

#endregion

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    /// <summary>
    /// ISurveyListener lets the feedback component call back OnSurveyShown, since ViewIsVisible
    /// hands it this instance.
    /// </summary>
    public class MotorDetailViewModel : BaseMotorDetailViewModel, ISurveyListener
    {
        /// <summary>
        /// Backing value for Title. It stays null until InitializeDisplayModel runs, and is
        /// replaced whenever that method runs again.
        /// </summary>
        private string _title;
        private readonly IAppReviewBehavior _appReviewBehavior;
        private readonly IUserActivityMonitoringBehavior _userActivityMonitoringBehavior;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IBasicRepository<AppUserActivity> _appUserActivityRepository;
        private readonly ILazyResolver _lazyResolver;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly IUserFeedbackComponent _userFeedbackComponent;

        public override string Title => _title;
        /// <summary>
        /// These tags switch to their Bellalin Plus counterparts through _bellalinPlusTags. The
        /// change and replace-vehicle tags always use the standard value.
        /// </summary>
        public override string AnalyticsPageTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailPageTag, _bellalinPlusTags);
        public override string AnalyticsHelpTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailHelpActionTag, _bellalinPlusTags);
        public override string AnalyticsClaimTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailMakeClaimActionTag, _bellalinPlusTags);
        public override string AnalyticsDocumentsTag => GetReportingTagForProduct(MotorDetailTags.MotorDetailViewDocumentsActionTag, _bellalinPlusTags);
        public override string AnalyticsChangeTag => MotorDetailTags.MotorDetailChangePolicyActionTag;
        public override string AnalyticsReplaceVehicleTag => MotorDetailTags.MotorDetailReplaceVehicleActionTag;

        /// <summary>
        /// Lookup from each standard tag to its Bellalin Plus tag. The multi-vehicle entry is used
        /// only by VehicleTapped.
        /// </summary>
        private readonly IDictionary<string, string> _bellalinPlusTags = new Dictionary<string, string>
        {
            { MotorDetailTags.MotorDetailPageTag, MotorDetailTags.MotorDetailBellalinPlusPageTag },
            { MotorDetailTags.MotorDetailHelpActionTag, MotorDetailTags.MotorDetailBellalinPlusHelpActionTag },
            { MotorDetailTags.MotorDetailMakeClaimActionTag, MotorDetailTags.MotorDetailBellalinPlusMakeClaimActionTag },
            { MotorDetailTags.MotorDetailViewDocumentsActionTag, MotorDetailTags.MotorDetailBellalinPlusViewDocumentsActionTag },
            { MotorDetailTags.MotorDetailMultiVehicleActionTag, MotorDetailTags.MotorDetailBellalinPlusMultiVehicleActionTag }
        };

        #region Constructor

        public MotorDetailViewModel(IAnalyticsTracker analyticsTracker,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IMotorDetailsViewModelCreator detailsViewModelCreator,
            IReplaceVehicleBehavior replaceVehicleBehavior,
            IProductDiagnosticsOperationService productDiagnosticsOperationService,
            IAppReviewBehavior appReviewBehavior,
            IUserActivityMonitoringBehavior userActivityMonitoringBehavior,
            IDeviceInfo deviceInfo,
            IBasicRepository<AppUserActivity> appUserActivityRepository,
            IEventBus eventBus,
            ILazyResolver lazyResolver,
            IBasicRepository<Customer> customerRepository,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IDiagnosticsTracker diagnosticsTracker,
            IWebNavigator webNavigator,
            IUserFeedbackComponent userFeedbackComponent)
            : base(analyticsTracker, policyWebJourneyBehavior, detailsViewModelCreator, replaceVehicleBehavior, customerRepository, webDeepLinkJourneyBehavior, diagnosticsTracker, webNavigator)
        {
            _appReviewBehavior = appReviewBehavior;
            _userActivityMonitoringBehavior = userActivityMonitoringBehavior;
            _deviceInfo = deviceInfo;
            _appUserActivityRepository = appUserActivityRepository;
            _lazyResolver = lazyResolver;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _userFeedbackComponent = userFeedbackComponent;
            // Every SuccessfulMtaJourney published on the bus runs StartMtaReviewProcess for this
            // instance.
            eventBus.ConnectAsyncSequence<SuccessfulMtaJourney>(StartMtaReviewProcess);
        }

        #endregion
        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // The view name "ProductDetails" is passed as a fixed literal, and this instance
            // serves as the listener for OnSurveyShown.
            _userFeedbackComponent.EvaluateUserForFeedback(this, viewName: "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The feedback timer restarts while the view initializes, before ViewIsVisible asks
            // for an evaluation.
            _userFeedbackComponent.ResetTimer();
        }

        protected override void InitializeDisplayModel(string policyNumber)
        {
            // This runs first because the steps below read MotorInsuranceProduct to build the
            // model, title and diagnostics entry.
            base.InitializeDisplayModel(policyNumber);
            //Diagnostics.
            _productDiagnosticsOperationService.ProductOperationEnded(MotorInsuranceProduct,
                                                                      StringResources.AppDynamics.Operations.ProductViewDetailsFormat);
            DisplayViewModel();
            _title = GetProductTitle();
            // Title has no setter, so the binding learns of the new value only through this
            // explicit notification.
            RaisePropertyChanged(nameof(Title));
        }

        private void DisplayViewModel()
        {
            // The renew command creator is resolved by name each time the model is rebuilt. This
            // happens on initialization and again after every review-process event.
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            var statusCommand = renewCommandCreator.CreateRenewCommand(MotorDetailTags.MotorDetailRenewActionTag,
                                                                       MotorInsuranceProduct.SecurePolicyNumber);

            // Clickable items are null for a single-vehicle policy, and the renew command ends up
            // on the status section's call to action.
            DisplayModel = DetailsViewModelCreator.Create(MotorInsuranceProduct, GetCallToActionViewModelItems(), SimplePopupPresenter, GetClickableItems(), statusCommand);
        }

        /// <summary>
        /// Handler for bus events. The event payload is not read; its arrival is the only signal.
        /// </summary>
        protected async Task StartMtaReviewProcess(SuccessfulMtaJourney successfulMtaJourney)
        {
            await HandleMtaReviewProcess();
        }

        private async Task HandleMtaReviewProcess()
        {
            var reviewCount = await _appReviewBehavior.GetAppReviewPromptCount();
            var appUserActivity = await _appUserActivityRepository.Get<AppUserActivity>();
            var hasMtaPromptBeenShown = appUserActivity.AppReviewPromptMtaAccepted;
            // The prompt shows only when both conditions hold. With MaxReviewPrompts 3, a count of
            // 2 and the flag false, it prompts. With a count of 3, or with the flag already true,
            // it skips straight to the rebuild.
            if (reviewCount < _appReviewBehavior.MaxReviewPrompts && !hasMtaPromptBeenShown)
            {
                // The flag is saved and the count incremented before the prompt appears. A
                // dismissed or ignored prompt therefore still counts, and later events will not
                // show it again.
                appUserActivity.AppReviewPromptMtaAccepted = true;
                await _appUserActivityRepository.Update(appUserActivity);

                await _userActivityMonitoringBehavior.IncrementAppReviewPromptCount();

                PresentRatingPopup();
            }

            // reload view so mta menu item is active in case they opened the app whilst journey
            // was in progress
            DisplayViewModel();
        }

        private void PresentRatingPopup()
        {
            // On iOS the review request goes straight to ReviewApp. Other platforms first show a
            // confirmation alert.
            if (_deviceInfo.Platform == Platform.iOS)
            {
                _appReviewBehavior.ReviewApp();
            }
            else
            {
                // The alert goes through MainThreadComponent, so it is shown on the main thread
                // whichever thread delivered the bus event.
                MainThreadComponent.RunOnMainThread(() =>
                {
                    // "Not now" carries a null command. Only the positive button triggers
                    // StartReviewJourney.
                    SimplePopupPresenter.ShowAlert(new AlertViewModel
                    {
                        Message = DashboardStrings.RateAppAndroidAlertMessage,
                        PositiveAction = new Tuple<string, IAsyncCommand>(DashboardStrings.RateAppAlertButton, new NonMvvmCrossAsyncCommand(StartReviewJourney)),
                        NegativeAction = new Tuple<string, IAsyncCommand>(DashboardStrings.NotNowAlertButton, null)
                    });
                });
            }
        }

        private Task StartReviewJourney()
        {
            // Acceptance is recorded only on this alert path. The iOS branch calls ReviewApp
            // without it.
            _userActivityMonitoringBehavior.SetAppReviewPromptAccepted();
            _appReviewBehavior.ReviewApp();
            return Task.CompletedTask;
        }

        #region Helpers

        private string GetProductTitle() =>
            MotorInsuranceProduct.IsBellalinPlusVariant() ? ViewTitleStrings.BellalinPlusMotorProductDetailsTitle : ViewTitleStrings.MotorProductDetailsTitle;

        /// <summary>
        /// Rows are built only when there are more than one vehicle. Two vehicles give two rows;
        /// one vehicle, none, or a null list give null.
        /// </summary>
        private IList<DetailsInformationSectionViewModel> GetClickableItems() =>
            (MotorInsuranceProduct.InsuredVehicles?.Count > 1)
                ? MotorInsuranceProduct.InsuredVehicles.Select(CreateClickableItemForVehicle).ToList()
                : null;

        private DetailsInformationSectionViewModel CreateClickableItemForVehicle(InsuredVehicle vehicle)
        {
            // The header reads as description then registration in brackets, for example "Blue
            // hatchback (AB12 CDE)".
            var viewModel = new DetailsInformationSectionHeaderViewModel { Title = $"{vehicle.Description} ({vehicle.Registration})" };
            // InformationItems is null, so the row shows only its header and acts as a link.
            return new DetailsInformationSectionViewModel
            {
                Header = viewModel,
                InformationItems = null,
                SectionType = DetailsInformationSectionType.Tappable,
                SectionClickedCommand = new NonMvvmCrossAsyncCommand(() => VehicleTapped(vehicle.Registration))
            };
        }

        private Task VehicleTapped(string vehicleRegistration)
        {
            // The reported tag follows the variant through _bellalinPlusTags, using the
            // multi-vehicle entry.
            AnalyticsTracker.ReportUserAction(GetReportingTagForProduct(MotorDetailTags.MotorDetailMultiVehicleActionTag, _bellalinPlusTags));

            // The policy number and the tapped registration are encoded into a dictionary.
            // VehicleDetailViewModel receives them as navigation parameters.
            var navigationData = new VehicleNavigationData
            {
                PolicyNumber = MotorInsuranceProduct.PolicyNumber,
                VehicleRegistration = vehicleRegistration
            }.EncodeIntoDictionary();

            SimpleNavigator.NavigateTo<VehicleDetailViewModel>(navigationData);
            return Task.CompletedTask;
        }

        public void OnSurveyShown(string viewName)
        {
            // A fixed tag is reported. The viewName argument is not used.
            AnalyticsTracker.ReportUserAction(MotorDetailTags.QualtricsTag);
        }

        #endregion
    }
}
