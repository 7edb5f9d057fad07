/*
 * Keeps the model from CreateElementSections and reads it on each later Submit or RequestNewCode;
 * both return at once while no model is stored. Submit runs a local format check, verifies the
 * code, downloads the customer's details, then calls OnLoginSuccess, reporting each stage through
 * OnLoginProcessStageChanged. A rejected code stays on this screen, written into the field, which
 * ElementUpdater redraws. Other errors leave through OnLoginFailed. A semaphore lets only one
 * Submit run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The one-time code screen of a sign-in (registered as "MfaVerifyLoginOperation"): section 0
    /// holds the heading, where the code went and the code field, section 1 the submit button and
    /// the new-code and help links. A right code gives the tokens; the customer's details are then
    /// downloaded and OnLoginSuccess called.
    /// </summary>
    public class MfaVerifyLoginOperation : IElementSectionViewModelOperation<MfaVerifyLoginOperationModel>
    {
        public const string RegistrationName = "MfaVerifyLoginOperation";
        /// <summary>
        /// CodeSectionKey and CodeContext locate the code field for ElementUpdater, so they must
        /// match the section and collection built in CreateElementSections.
        /// </summary>
        public const string CodeSectionKey = "MfaVerifyLoginCode";
        public const string ActionsSectionKey = "MfaVerifyLoginActions";
        public const string CodeContext = "MfaVerifyLoginCodeFields";
        public const string ActionsContext = "MfaVerifyLoginActions";
        /// <summary>
        /// Digits required after trimming; this constant is separate from
        /// MfaFactorVerifyOperation.CodeLength, which is also 6.
        /// </summary>
        public const int CodeLength = 6;

        private readonly IOAuthAccountBehavior _accountBehavior;
        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaResources _mfaResources;
        /// <summary>
        /// WaitAsync(0) does not wait, so a Submit started while another one holds this returns at
        /// once.
        /// </summary>
        private readonly SemaphoreSlim _busy = new SemaphoreSlim(1, 1);

        private MfaVerifyLoginOperationModel _model;
        private ElementTextInputViewModel _codeInput;
        /// <summary>
        /// Typed text, updated by the field's callback and reused to seed the field when the
        /// sections are rebuilt.
        /// </summary>
        private string _code;

        public MfaVerifyLoginOperation(IOAuthAccountBehavior accountBehavior, IMfaBehavior mfaBehavior, IMfaResources mfaResources)
        {
            // All three dependencies are required; a null one throws here rather than on first
            // use.
            _accountBehavior = accountBehavior ?? throw new ArgumentNullException(nameof(accountBehavior));
            _mfaBehavior = mfaBehavior ?? throw new ArgumentNullException(nameof(mfaBehavior));
            _mfaResources = mfaResources ?? throw new ArgumentNullException(nameof(mfaResources));
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaVerifyLoginOperationModel model)
        {
            _model = model ?? throw new ArgumentNullException(nameof(model));

            // A blank or missing number uses the generic body; otherwise the number goes into the
            // sent-to text.
            var body = string.IsNullOrWhiteSpace(model.PhoneNumber)
                ? _mfaResources.EnterVerificationCodeUnknownNumberBody
                : string.Format(LoginOperationStrings.VerificationCodeSentTo, model.PhoneNumber);
            _codeInput = new ElementTextInputViewModel(_mfaResources.VerificationCode, _code, null, (context, text) => _code = text)
            {
                DataContext = "VerificationCode"
            };

            var actions = new List<ElementViewModel>
            {
                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Submit(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                    CallToActionStyleType.Primary, _mfaResources.Submit) { DataContext = "Submit" },
                new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => RequestNewCode(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                    CallToActionStyleType.Link, _mfaResources.RequestCodeNow) { DataContext = "RequestNewCode" }
            };
            // Without NeedHelpCommand, the actions hold only Submit and the new-code link.
            if (model.NeedHelpCommand != null)
                actions.Add(new ElementActionViewModel(model.NeedHelpCommand, CallToActionStyleType.Link, _mfaResources.NeedHelp) { DataContext = "NeedHelp" });

            // The sections use the fixed key and context constants, so ShowCodeError can address
            // the code field by them.
            return new List<ElementSectionViewModel>
            {
                new ElementSectionViewModel
                {
                    SectionKey = CodeSectionKey,
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel
                        {
                            Context = CodeContext,
                            Elements = new List<ElementViewModel>
                            {
                                new ElementTextViewModel(_mfaResources.EnterVerificationCodeHeader, ElementTextStyle.Default),
                                new ElementTextViewModel(body, ElementTextStyle.Default),
                                _codeInput
                            }
                        }
                    }
                },
                new ElementSectionViewModel
                {
                    SectionKey = ActionsSectionKey,
                    ElementCollections = new List<ElementCollectionViewModel>
                    {
                        new ElementCollectionViewModel { Context = ActionsContext, Elements = actions }
                    }
                }
            };
        }

        /// <summary>
        /// Sends the typed code. A wrong code shows under the field (the sign-in still waits); an
        /// expired sign-in goes through OnLoginFailed(TokenExpired) back to the login screen.
        /// </summary>
        public async Task Submit()
        {
            // This check comes before the try, so the finally releases the semaphore only after a
            // successful acquire.
            if (_model == null || !await _busy.WaitAsync(0))
                return;
            try
            {
                var code = _code?.Trim();
                // Example: " 12345 " trims to five characters and fails, "123 456" contains a
                // space and fails, and "123456" passes.
                if (string.IsNullOrEmpty(code) || code.Length != CodeLength || !code.All(char.IsDigit))
                {
                    ShowCodeError(_mfaResources.InvalidMfaCodeFormat);
                    return;
                }
                // Clears any earlier message before the attempt.
                ShowCodeError(null);

                // The callback gets false and runs before the first stage report.
                if (_model.SubmitCallbackAction != null)
                    await _model.SubmitCallbackAction(false);
                await Report(LoginProcessStage.SubmittingMfaResponse);

                LoginAttemptResult result;
                try
                {
                    result = await _accountBehavior.VerifyLoginCode(code);
                }
                catch (Exception e)
                {
                    // An exception is logged and becomes an UnknownError result, so it takes the
                    // OnLoginFailed path below instead of escaping Submit.
                    Logger.Log("Code verification failed", e);
                    result = LoginAttemptResult.Failed(LoginProcessError.UnknownError);
                }

                // CodeRejected is checked before Error, so a rejected code stays on this screen.
                // Example: a RemainingAttempts of 3 gives the remaining-attempts text with 3; no
                // count gives the incorrect-or-expired text.
                if (result.CodeRejected)
                {
                    await DismissProgress();
                    ShowCodeError(result.RemainingAttempts.HasValue
                        ? string.Format(LoginOperationStrings.RemainingCodeAttempts, result.RemainingAttempts.Value)
                        : _mfaResources.MfaCodeIncorrectOrExpired);
                    return;
                }
                // Every other error leaves this screen through OnLoginFailed.
                if (result.Error != LoginProcessError.None)
                {
                    await Fail(result.Error);
                    return;
                }

                // Details are downloaded only after a successful verification; if the download
                // fails, OnLoginFailed is called and OnLoginSuccess is not.
                await Report(LoginProcessStage.DownloadingCustomerDetails);
                var downloadError = await LoginOperation.DownloadCustomerDetails(_accountBehavior);
                if (downloadError != LoginProcessError.None)
                {
                    await Fail(downloadError);
                    return;
                }
                // OnLoginSuccess gets false.
                if (_model.OnLoginSuccess != null)
                    await _model.OnLoginSuccess(false);
            }
            finally
            {
                // Runs on every path out of the try, including the early returns and the failure
                // paths.
                _busy.Release();
            }
        }

        /// <summary>
        /// Asks for a new code (refused by the server within its quiet window).
        /// </summary>
        public async Task RequestNewCode()
        {
            // Needs a stored model; unlike Submit, this takes no semaphore.
            if (_model == null)
                return;
            if (_model.RequestNewCodeCallbackAction != null)
                await _model.RequestNewCodeCallbackAction();

            var result = await _mfaBehavior.GenerateFactor();
            // A null result or ResultData counts as Failed.
            var status = result?.ResultData?.Status ?? MfaFactorGenerationStatus.Failed;
            if (status == MfaFactorGenerationStatus.Success)
            {
                // Clears any code error; the alert names the result's contact detail, or the
                // model's number when that is null or empty.
                ShowCodeError(null);
                ShowAlert(string.Format(LoginOperationStrings.CodeSent,
                    string.IsNullOrEmpty(result.ResultData.FactorContactDetail) ? _model.PhoneNumber : result.ResultData.FactorContactDetail));
            }
            else if (status == MfaFactorGenerationStatus.QuietWindowActive)
            {
                // While the quiet window is active, only an alert is shown and nothing is written
                // under the field.
                ShowAlert(_mfaResources.RequestCodeShortly);
            }
            else if (_accountBehavior.PendingVerification == null)
            {
                // The sign-in is gone (expired): back to the login screen.
                await Fail(LoginProcessError.TokenExpired);
            }
            else
            {
                // A failure while a pending verification still exists shows the generic error, and
                // the user stays on this screen.
                ShowAlert(_mfaResources.UnknownErrorBody, _mfaResources.UnknownErrorHeading);
            }
        }

        /// <summary>
        /// Does nothing before CreateElementSections has built the field. Otherwise it sets the
        /// text (null clears it) and asks ElementUpdater to redraw the field in its section and
        /// collection.
        /// </summary>
        private void ShowCodeError(string message)
        {
            if (_codeInput == null)
                return;
            _codeInput.ErrorText = message;
            _model?.ElementUpdater?.UpdateElement(CodeSectionKey, CodeContext, _codeInput);
        }

        private void ShowAlert(string message, string title = null)
        {
            // Prefers the model's presenter and falls back to the containing view model's.
            var presenter = _model?.SimplePopupPresenter ?? ContainingViewModel?.SimplePopupPresenter;
            presenter?.ShowAlert(new AlertViewModel
            {
                Title = title,
                Message = message,
                NeutralAction = Tuple.Create(Bellalin.Mobile.ViewModels.Resources.CommonStrings.Ok, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                {
                    // OK closes the alert through the same presenter that showed it.
                    presenter.DismissAlert();
                    return Task.CompletedTask;
                }))
            });
        }

        private Task DismissProgress()
        {
            // Chooses the presenter the same way as ShowAlert; without one, the returned task is
            // already complete.
            var presenter = _model?.SimplePopupPresenter ?? ContainingViewModel?.SimplePopupPresenter;
            return presenter == null ? Task.CompletedTask : presenter.DismissProgressAsync();
        }

        /// <summary>
        /// With no stage callback, this completes at once.
        /// </summary>
        private Task Report(LoginProcessStage stage)
            => _model.OnLoginProcessStageChanged?.Invoke(stage) ?? Task.CompletedTask;

        /// <summary>
        /// Always reports the method as Password; with no OnLoginFailed, this completes at once.
        /// </summary>
        private Task Fail(LoginProcessError error)
            => _model.OnLoginFailed?.Invoke(error, AuthenticationMethod.Password) ?? Task.CompletedTask;
    }
}
