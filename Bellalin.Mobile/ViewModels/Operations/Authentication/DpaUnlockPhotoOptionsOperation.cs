/*
 * Builds the two document choices and runs one verification for each tap. CreateElementSections
 * keeps the model in _model, and Verify, Update and Complete read it later, so it has to run
 * before any button is tapped. Verify works in a fixed order: selection callback, Loading stage,
 * document photo, selfie, upload, then follow-up work on success. Update reports progress stages
 * and Complete reports the single outcome. Every path that returns normally ends in one Complete
 * call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Customer;
using Bellalin.Mobile.Components.Camera;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Authentication.Verification.Models;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// Photo ID unlock: the user picks a passport or a driving licence, takes a photo of it and a
    /// selfie, and both go to the insurer's identity check (POST api/verification/photo-id) for the
    /// locked policy. The model hears each step (DpaUnlockUpdateAction) and the outcome
    /// (DpaUnlockCompleteAction): Success once the photos are accepted (with whether to promote
    /// two-step verification: promotion on and the user not using it yet), Failed when they are
    /// not, Cancelled when a photo was not taken, PermissionDisabled without the camera, and
    /// NoInternetConnection when the server could not be reached. Accepted photos raise the
    /// customer's data-protection level: the customer is fetched again (which starts the syncs of
    /// the customer's data) and the photo verification is marked uploaded, so the cards are rebuilt.
    /// </summary>
    public class DpaUnlockPhotoOptionsOperation : IElementSectionViewModelOperation<DpaUnlockPhotoOptionsOperationModel>
    {
        public const string RegistrationName = "DpaUnlockPhotoOptionsOperation";
        private const string PhotoVerificationPath = "api/verification/photo-id";
        /// <summary>
        /// The response's "Status" field must equal this exactly, case-sensitively, so "accepted"
        /// or a missing field counts as a failure.
        /// </summary>
        private const string AcceptedStatus = "Accepted";

        private readonly ICameraComponent _camera;
        private readonly IHttpServiceClient _http;
        private readonly IPhotoVerificationBehavior _photoVerificationBehavior;
        private readonly IMfaBehavior _mfaBehavior;
        private readonly ICustomerRetrievalBehavior _customerRetrievalBehavior;
        private DpaUnlockPhotoOptionsOperationModel _model;

        public DpaUnlockPhotoOptionsOperation(ICameraComponent camera, IHttpServiceClient http,
                                              IPhotoVerificationBehavior photoVerificationBehavior, IMfaBehavior mfaBehavior,
                                              ICustomerRetrievalBehavior customerRetrievalBehavior)
        {
            _customerRetrievalBehavior = customerRetrievalBehavior;
            _camera = camera;
            _http = http;
            _photoVerificationBehavior = photoVerificationBehavior;
            _mfaBehavior = mfaBehavior;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(DpaUnlockPhotoOptionsOperationModel model)
        {
            // A null model throws before anything is built, so _model is set whenever buttons
            // exist.
            _model = model ?? throw new ArgumentNullException(nameof(model));
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = RegistrationName,
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel
                        {
                            Context = RegistrationName,
                            Elements = new List<ElementViewModel>
                            {
                                new ElementTextViewModel(DpaUnlockOperationStrings.PhotoOptionsHeader, ElementTextStyle.Title),
                                new ElementTextViewModel(DpaUnlockOperationStrings.PhotoOptionsDescription, ElementTextStyle.Body),
                                DocumentAction(PhotoVerificationDocumentType.Passport, DpaUnlockOperationStrings.Passport),
                                DocumentAction(PhotoVerificationDocumentType.DriversLicense, DpaUnlockOperationStrings.DriversLicense)
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Each button captures its own document type and display name, and the command's string
        /// parameter is ignored. DataContext carries the enum member name, for example "Passport".
        /// </summary>
        private ElementActionViewModel DocumentAction(PhotoVerificationDocumentType type, string name) =>
            new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Verify(type, name), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                CallToActionStyleType.Primary, name) { DataContext = type.ToString() };

        private async Task Verify(PhotoVerificationDocumentType type, string documentName)
        {
            // The model is told which document was chosen before any stage is reported.
            _model.PhotoVerificationDocumentTypeSelectedAction?.Invoke(type);
            await Update(StartPhotoVerificationStatus.Loading);

            byte[] documentPhoto;
            byte[] selfie;
            try
            {
                // The document's display name, lower-cased, fills the title's format placeholder.
                documentPhoto = await _camera.TakePhoto(string.Format(DpaUnlockOperationStrings.DocumentPhotoTitle, documentName.ToLowerInvariant()));
                // The selfie is only asked for when a document photo came back. A null document
                // photo leaves selfie null, so the single check below covers either photo being
                // cancelled.
                selfie = documentPhoto == null ? null : await _camera.TakePhoto(DpaUnlockOperationStrings.SelfiePhotoTitle);
            }
            catch (UnauthorizedAccessException)
            {
                // Either camera call can throw this. This path reports no UserCancelled stage,
                // only the PermissionDisabled outcome, and other exceptions are not caught here.
                await Complete(PhotoUploadStatus.PermissionDisabled, false);
                return;
            }

            if (selfie == null)
            {
                // Cancellation reports a stage and then an outcome, in that order.
                await Update(StartPhotoVerificationStatus.UserCancelled);
                await Complete(PhotoUploadStatus.Cancelled, false);
                return;
            }

            await Update(StartPhotoVerificationStatus.ProceedingToUpload);
            // Both photos travel as base64 text in one request body, together with the policy
            // number and the document type's enum name.
            var answer = await _http.PostAsync<JObject>(PhotoVerificationPath, new
            {
                _model.PolicyNumber,
                DocumentType = type.ToString(),
                DocumentPhoto = Convert.ToBase64String(documentPhoto),
                Selfie = Convert.ToBase64String(selfie)
            });
            // This is checked before the general error test, so an unreachable server gives
            // NoInternetConnection rather than Failed.
            if (answer.Error is ConnectionError)
            {
                await Complete(PhotoUploadStatus.NoInternetConnection, false);
                return;
            }

            // Any other error, a null body or a status other than Accepted is a failure. A null
            // body yields null, which differs from Accepted.
            if (answer.Error != null || answer.ResultData?.Value<string>("Status") != AcceptedStatus)
            {
                await Complete(PhotoUploadStatus.Failed, false);
                return;
            }

            await _customerRetrievalBehavior.RetrieveCustomer();
            _photoVerificationBehavior.SetPhotoVerificationStatus(PhotoVerificationStatus.UploadSucceeded);
            // The preference is only requested when promotion is on. Promotion is offered unless
            // the preference reads Active. A failed query with no ResultData gives null, which is
            // not Active, so promotion is offered then too.
            var promoteMfa = _model.PhotoVerificationMfaPromotionEnabled
                             && (await _mfaBehavior.GetMfaPreference()).ResultData?.Preference != MfaPreference.Active;
            await Complete(PhotoUploadStatus.Success, promoteMfa);
        }

        /// <summary>
        /// A missing callback yields a completed task, so the await finishes at once.
        /// </summary>
        private Task Update(StartPhotoVerificationStatus status) => _model.DpaUnlockUpdateAction?.Invoke(status) ?? Task.CompletedTask;

        /// <summary>
        /// The bool tells the model whether to offer two-step verification, and every non-success
        /// path passes false.
        /// </summary>
        private Task Complete(PhotoUploadStatus status, bool showMfaActivationPrompt) =>
            _model.DpaUnlockCompleteAction?.Invoke(status, showMfaActivationPrompt) ?? Task.CompletedTask;
    }
}
