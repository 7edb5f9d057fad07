/*
 * Drives the photo step of the DPA unlock flow, where the user picks an identity document and the
 * element sections run photo verification. CreateElements gives the resolved operation the policy
 * number plus three callbacks. One reports which document type was picked, one shows or hides a
 * progress popup as verification starts, and one handles the upload result. The result handler
 * always clears the progress popup first, then sends success to an MFA prompt or a result page,
 * failure to the result page, and permission, connectivity and other errors to alerts. Every
 * analytics call uses the product type from the navigation data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Services.Authentication.Verification.Models;
using Bellalin.Mobile.ViewModels.Analytics;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.Commands.Authentication;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.NavigationData;
using System.Diagnostics.CodeAnalysis;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    /// <summary>
    /// DPA unlock - step 3 - Photo Options
    /// </summary>
    public class DpaUnlockPhotoOptionsViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Assigned first from the navigation context in ViewIsInitializing, then replaced by a
        /// fresh decode of the base NavigationData in CreateElements; both read the data passed in
        /// on navigation.
        /// </summary>
        private DpaUnlockNavigationData _dpaNavigationData;

        private readonly ILazyResolver<IElementSectionViewModelOperation<DpaUnlockPhotoOptionsOperationModel>> _resolver;
        private readonly IProgressResources _progressResources;
        private readonly IDpaUnlockResources _dpaUnlockResources;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly ICommonCtaResources _ctaResources;
        private readonly AppConfiguration _appConfig;
        public override string Title => _dpaUnlockResources.Title;

        /// <summary>
        /// Raised with this as sender and null event args when the user picks the settings button
        /// on the camera-permission alert; any reaction to it belongs to subscribers.
        /// </summary>
        public event EventHandler DeclinedPermission;

        public DpaUnlockPhotoOptionsViewModel(ILazyResolver<IElementSectionViewModelOperation<DpaUnlockPhotoOptionsOperationModel>> resolver,
                                              IProgressResources progressResources,
                                              IDpaUnlockResources dpaUnlockResources,
                                              ICommonCtaResources ctaResources,
                                              IAnalyticsTracker analyticsTracker,
                                              IDiagnosticsTracker diagnosticsTracker,
                                              AppConfiguration appConfig)
        {
            _resolver = resolver;
            _progressResources = progressResources;
            _dpaUnlockResources = dpaUnlockResources;
            _analyticsTracker = analyticsTracker;
            _diagnosticsTracker = diagnosticsTracker;
            _ctaResources = ctaResources;
            _appConfig = appConfig;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _dpaNavigationData = this.GetNavigationContext<DpaUnlockNavigationData>();

            var tags = new Dictionary<string, object>
            {
                { Bellalin.Mobile.Application.Support.Analytics.TagResources.ContextKeys.ProductTypeKey, _dpaNavigationData.ProductType }
            };
            // The page-view report uses the same product-type key as the document-type tap tags
            // below.
            _analyticsTracker.ReportAppState(DpaUnlockTags.DpaUnlockPhotoOptionsPageTag, tags);
        }
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var operationModelAction = _resolver.Resolve("DpaUnlockPhotoOptionsOperation");
            // Overwrites the value set in ViewIsInitializing, so the callbacks below use this
            // decoded copy.
            _dpaNavigationData = base.NavigationData.DecodeFromDictionary<DpaUnlockNavigationData>();

            // The MFA promotion toggle is read from app configuration each time sections are
            // built; the three actions are method groups, so the operation calls back into this
            // instance.
            return operationModelAction.CreateElementSections(new DpaUnlockPhotoOptionsOperationModel
            {
                PolicyNumber = _dpaNavigationData.PolicyNumber,
                DpaUnlockCompleteAction = DpaUnlockCompleteAction,
                DpaUnlockUpdateAction = DpaUnlockUpdatedAction,
                PhotoVerificationDocumentTypeSelectedAction = PhotoVerificationDocumentTypeSelectedAction,
                PhotoVerificationMfaPromotionEnabled = _appConfig.FeatureToggles.PhotoVerificationMfaPromotionEnabled
            });
        }

        /// <summary>
        /// Maps verification start states to the progress popup: Loading and ProceedingToUpload
        /// both show the first loading message, UserCancelled hides it, and any other status leaves
        /// the popup as it is.
        /// </summary>
        private async Task DpaUnlockUpdatedAction(StartPhotoVerificationStatus status)
        {
            switch (status)
            {

                case StartPhotoVerificationStatus.Loading:
                    SimplePopupPresenter.ShowProgress(_progressResources.FirstLoadingMessage);
                    break;

                case StartPhotoVerificationStatus.UserCancelled:
                    // Awaited so the popup is gone before this callback's task completes.
                    await SimplePopupPresenter.DismissProgressAsync();
                    break;

                case StartPhotoVerificationStatus.ProceedingToUpload:
                    SimplePopupPresenter.ShowProgress(_progressResources.FirstLoadingMessage);
                    break;
            }
        }

        private async Task DpaUnlockCompleteAction(PhotoUploadStatus status, bool showMfaActivationPromptOnSuccess)
        {
            // Dismissed before branching so that no result, including Cancelled, leaves the
            // progress popup on screen.
            await SimplePopupPresenter.DismissProgressAsync();

            switch (status)
            {
                case PhotoUploadStatus.Success:
                    // Closes the performance operation for the photo unlock; the null-conditional
                    // skips it when no tracker is returned. Only the success path ends the
                    // operation here.
                    _diagnosticsTracker.GetOperationPerformanceTracker()?.OperationEnded(StringResources.AppDynamics.Operations.IdvPhotoUnlock);
                    // The flag comes from the operation; true sends the user to the MFA activation
                    // prompt instead of the result page.
                    if (showMfaActivationPromptOnSuccess)
                    {
                        NavigateToMfaActivationPromptDpaUnlockView();
                    }
                    else
                    {
                        NavigateToPhotoVerificationResultView(status);
                    }
                    break;

                case PhotoUploadStatus.Failed:
                    // Failure shares the result page with success and differs only by the encoded
                    // status.
                    NavigateToPhotoVerificationResultView(status);
                    break;

                case PhotoUploadStatus.PermissionDisabled:
                    // The Not now button carries no command; the Settings button only raises
                    // DeclinedPermission and completes at once.
                    var cameraPermissionAlert = new AlertViewModel
                    {
                        Message = _dpaUnlockResources.PhotoUnlockCameraPermissionError,
                        NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.NotNow, null),
                        PositiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.Settings, new NonMvvmCrossAsyncCommand(() =>
                        {
                            DeclinedPermission?.Invoke(this, null);
                            return Task.CompletedTask;
                        }))
                    };
                    SimplePopupPresenter.ShowAlert(cameraPermissionAlert);
                    break;

                case PhotoUploadStatus.NoInternetConnection:
                    var connectionErrorAlert = new AlertViewModel
                    {
                        Message = ErrorStrings.CheckConnectionError,
                        NeutralAction = new Tuple<string, IAsyncCommand>(_ctaResources.Ok, null),
                    };
                    SimplePopupPresenter.ShowAlert(connectionErrorAlert);
                    break;

                case PhotoUploadStatus.Cancelled:
                    // Needs no further action because the progress popup was already dismissed
                    // above.
                    break;

                // Any status not listed above falls back to the general photo unlock error with an
                // OK button.
                default:
                    var errorAlert = new AlertViewModel
                    {
                        Message = _dpaUnlockResources.PhotoUnlockGeneralError,
                        NeutralAction = new Tuple<string, IAsyncCommand>(_ctaResources.Ok, null),
                    };
                    SimplePopupPresenter.ShowAlert(errorAlert);
                    break;
            }
        }

        private void PhotoVerificationDocumentTypeSelectedAction(PhotoVerificationDocumentType type)
        {
            // Only passport and driver's licence map to a tag; any other type yields null and is
            // not reported.
            var reportTag = type switch
            {
                PhotoVerificationDocumentType.Passport => DpaUnlockTags.DpaUnlockWithPassportTappedTag,
                PhotoVerificationDocumentType.DriversLicense => DpaUnlockTags.DpaUnlockWithDriversLicenseTappedTag,
                _ => null
            };

            if (!string.IsNullOrEmpty(reportTag))
            {
                // Reads the field decoded in CreateElements, which has run by the time the
                // operation can invoke this callback, because the callback is handed over there.
                var tags = new Dictionary<string, object> { { Bellalin.Mobile.Application.Support.Analytics.TagResources.ContextKeys.ProductTypeKey, _dpaNavigationData.ProductType } };
                _analyticsTracker.ReportUserAction(reportTag, tags);
            }
        }

        private void NavigateToPhotoVerificationResultView(PhotoUploadStatus status)
        {
            // Carries the upload status, so one result page serves both success and failure, along
            // with the product type.
            var navigationData = new PhotoVerificationResultNavigationData
            {
                Status = status,
                ProductType = _dpaNavigationData.ProductType
            };
            SimpleNavigator.NavigateTo<PhotoVerificationResultViewModel>(navigationData.EncodeIntoDictionary());
        }

        private void NavigateToMfaActivationPromptDpaUnlockView()
        {
            // Navigates with no data, so the product type is not passed on to the MFA prompt.
            SimpleNavigator.NavigateTo<MfaActivationPromptDpaUnlockViewModel>();
        }
    }

    /// <summary>
    /// Plain container carrying a DpaUnlockResult, with no logic, and excluded from coverage
    /// measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DpaUnlockResultNavigationData
    {
        public DpaUnlockResult DpaUnlockResult { get; set; }
    }
}
