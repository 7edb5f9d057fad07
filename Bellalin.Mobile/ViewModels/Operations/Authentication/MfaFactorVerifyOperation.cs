/*
 * One instance serves both models. Whichever CreateElementSections overload ran last has copied
 * its values into the fields through Keep, and Submit and RequestNewCode read only those fields.
 * The typed code lives in _code: the field's callback updates it, and each rebuild uses it to seed
 * the new field. Submit checks the format locally, verifies the code, then updates the preference.
 * Progress stays up from verification until the update returns or verification fails. ShowAlert is
 * static, and MfaDeactivationOperation also calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The code step of turning two-step verification on ("MfaActivationVerifyOperation") or off
    /// ("MfaDeactivationVerifyOperation"): the code sent for the factor is checked, then the
    /// preference set (Active with the factor's number, or Skipped). A wrong code shows under the
    /// field; a code that expired or was tried too often asks for a new one; a failed update goes
    /// to SubmitErrorCommand.
    /// </summary>
    public class MfaFactorVerifyOperation : IElementSectionViewModelOperation<MfaActivationVerifyOperationModel>,
        IElementSectionViewModelOperation<MfaDeactivationVerifyOperationModel>
    {
        public const string ActivationRegistrationName = "MfaActivationVerifyOperation";
        public const string DeactivationRegistrationName = "MfaDeactivationVerifyOperation";
        /// <summary>
        /// After trimming, a code must be exactly this many digits, or Submit rejects it without
        /// calling the server.
        /// </summary>
        public const int CodeLength = 6;

        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaResources _mfaResources;
        /// <summary>
        /// This is the field built by the latest Sections call. Submit and RequestNewCode set its
        /// ErrorText, so CreateElementSections must have run first.
        /// </summary>
        private ElementTextInputViewModel _codeInput;
        /// <summary>
        /// Raw typed text, kept across rebuilds so that a recreated field still shows what was
        /// typed.
        /// </summary>
        private string _code;
        /// <summary>
        /// Active after the activation overload and Skipped after the deactivation one; it is
        /// passed to UpdateMfaPreference once a code is verified.
        /// </summary>
        private MfaPreference _preference;
        private string _phoneNumber;
        private ISimplePopupPresenter _presenter;
        private Func<bool, Task> _submitCallback;
        private Func<Task> _requestNewCodeCallback;
        private IAsyncCommand _submitSuccess;
        private IAsyncCommand _submitError;

        public MfaFactorVerifyOperation(IMfaBehavior mfaBehavior, IMfaResources mfaResources)
        {
            _mfaBehavior = mfaBehavior;
            _mfaResources = mfaResources;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaActivationVerifyOperationModel model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            // Active here, so a verified code turns the preference on.
            Keep(MfaPreference.Active, model.PhoneNumber, model.SimplePopupPresenter, model.SubmitCallbackAction, model.RequestNewCodeCallbackAction,
                model.SubmitSuccessCommand, model.SubmitErrorCommand);
            // ChangeCommand takes no argument, so it is wrapped in a string command that ignores
            // the link's argument; with no ChangeCommand the Change link is left out.
            return Sections(model.ChangeCommand == null ? null : new NonMvvmCrossAsyncCommand<string>(_ => model.ChangeCommand.ExecuteAsync()),
                model.NeedHelpCommand);
        }

        public IList<ElementSectionViewModel> CreateElementSections(MfaDeactivationVerifyOperationModel model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            Keep(MfaPreference.Skipped, model.PhoneNumber, model.SimplePopupPresenter, model.SubmitCallbackAction, model.RequestNewCodeCallbackAction,
                model.SubmitSuccessCommand, model.SubmitErrorCommand);
            // Deactivation passes no Change command, so no Change link is built.
            return Sections(null, model.NeedHelpCommand);
        }

        /// <summary>
        /// Overwrites every stored value, nulls included, with those of the current model.
        /// </summary>
        private void Keep(MfaPreference preference, string phoneNumber, ISimplePopupPresenter presenter, Func<bool, Task> submitCallback,
                          Func<Task> requestNewCodeCallback, IAsyncCommand submitSuccess, IAsyncCommand submitError)
        {
            _preference = preference;
            _phoneNumber = phoneNumber;
            _presenter = presenter;
            _submitCallback = submitCallback;
            _requestNewCodeCallback = requestNewCodeCallback;
            _submitSuccess = submitSuccess;
            _submitError = submitError;
        }

        private IList<ElementSectionViewModel> Sections(IAsyncCommand<string> changeCommand, IAsyncCommand<string> needHelpCommand)
        {
            // A new field is built on each call, seeded with the last typed _code; the callback
            // keeps _code current as the user types.
            _codeInput = new ElementTextInputViewModel(_mfaResources.VerificationCode, _code, null, (context, text) => _code = text)
            {
                DataContext = "VerificationCode"
            };
            // A blank or missing number falls back to a generic body; otherwise the number is
            // formatted into the sent-to text.
            var body = string.IsNullOrWhiteSpace(_phoneNumber)
                ? _mfaResources.EnterVerificationCodeUnknownNumberBody
                : string.Format(LoginOperationStrings.VerificationCodeSentTo, _phoneNumber);
            // A missing Change or NeedHelp link is passed to CreateSection as a null entry.
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("MfaFactorVerifyCode",
                    new ElementTextViewModel(_mfaResources.EnterVerificationCodeHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(body, ElementTextStyle.Body),
                    _codeInput),
                ElementSectionsChildViewModel.CreateSection("MfaFactorVerifyActions",
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Submit(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Primary, _mfaResources.Submit),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => RequestNewCode(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Link, _mfaResources.RequestCodeNow),
                    changeCommand == null ? null : new ElementActionViewModel(changeCommand, CallToActionStyleType.Link, _mfaResources.Change),
                    needHelpCommand == null ? null : new ElementActionViewModel(needHelpCommand, CallToActionStyleType.Link, _mfaResources.NeedHelp))
            };
        }

        private async Task Submit()
        {
            // Trimming first lets surrounding spaces through: " 123456 " passes, while "12345",
            // "1234567" or "12a456" get the format message and no server call.
            var code = _code?.Trim();
            if (string.IsNullOrEmpty(code) || code.Length != CodeLength || !code.All(char.IsDigit))
            {
                _codeInput.ErrorText = _mfaResources.InvalidMfaCodeFormat;
                return;
            }
            // The old error is cleared before the request, so only the server's answer can set a
            // new one.
            _codeInput.ErrorText = null;
            // The callback gets false and runs before progress is shown.
            if (_submitCallback != null)
                await _submitCallback(false);

            _presenter?.ShowProgress(_mfaResources.SubmittingCode);
            var verified = await _mfaBehavior.VerifyFactor(code);
            // A failed verification leaves the preference untouched and keeps the user on this
            // screen.
            if (!verified.IsSuccess)
            {
                await DismissProgress();
                var error = verified.Error as IApiError;
                // The count is read only when the error is an IApiError that has a body holding
                // RemainingAttempts.
                var remaining = error?.Body?.Value<int?>("RemainingAttempts");
                // Example: InvalidCode with RemainingAttempts 2 gives the remaining-attempts text
                // with 2. InvalidCode without a count, CodeExpired, TooManyAttempts or
                // FactorNotFound give the incorrect-or-expired text. Any other code, or an error
                // that is not an IApiError, gives the technical-issue text.
                _codeInput.ErrorText = error?.Code == "InvalidCode" && remaining.HasValue
                    ? string.Format(LoginOperationStrings.RemainingCodeAttempts, remaining.Value)
                    : error?.Code == "InvalidCode" || error?.Code == "CodeExpired" || error?.Code == "TooManyAttempts" || error?.Code == "FactorNotFound"
                        ? _mfaResources.MfaCodeIncorrectOrExpired
                        : _mfaResources.TechnicalIssue;
                return;
            }

            // Progress is dismissed only after the update returns, and before the success or error
            // command runs.
            var updated = await _mfaBehavior.UpdateMfaPreference(_preference);
            await DismissProgress();
            await (updated.IsSuccess ? _submitSuccess : _submitError).ExecuteAsync();
        }

        private async Task RequestNewCode()
        {
            // The callback runs before the resend, and no progress is shown for this request.
            if (_requestNewCodeCallback != null)
                await _requestNewCodeCallback();
            // This uses ResendFactor, whereas the sign-in screen calls GenerateFactor for the same
            // link.
            var result = await _mfaBehavior.ResendFactor();
            // A missing ResultData counts as Failed. QuietWindowActive gets the too-soon alert,
            // and any other non-success status gets the generic error.
            var status = result.ResultData?.Status ?? MfaFactorGenerationStatus.Failed;
            if (status == MfaFactorGenerationStatus.Success)
            {
                // A new code clears any earlier error; the alert names the contact detail from the
                // result, or the stored number when that is null.
                _codeInput.ErrorText = null;
                ShowAlert(_presenter, string.Format(LoginOperationStrings.CodeSent, result.ResultData.FactorContactDetail ?? _phoneNumber));
            }
            else if (status == MfaFactorGenerationStatus.QuietWindowActive)
                ShowAlert(_presenter, _mfaResources.TooSoonSinceLastCodeMessage);
            else
                ShowAlert(_presenter, _mfaResources.UnknownErrorBody, _mfaResources.UnknownErrorHeading);
        }

        /// <summary>
        /// The presenter is null when the model supplied none; then there is nothing to dismiss.
        /// </summary>
        private Task DismissProgress() => _presenter == null ? Task.CompletedTask : _presenter.DismissProgressAsync();

        /// <summary>An alert that closes with OK.</summary>
        public static void ShowAlert(ISimplePopupPresenter presenter, string message, string title = null)
            => presenter?.ShowAlert(new AlertViewModel
            {
                Title = title,
                Message = message,
                NeutralAction = new Tuple<string, IAsyncCommand>(Resources.CommonStrings.Ok, null)
            });
    }
}
