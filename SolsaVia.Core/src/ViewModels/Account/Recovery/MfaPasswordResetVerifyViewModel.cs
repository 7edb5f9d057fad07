/*
 * Drives the SMS code step of a password reset from the navigation data set when the screen opens.
 * When the link has expired, it shows a message and an action that opens the recovery details
 * screen as the new root. Otherwise it shows a heading, a body chosen by whether a code was sent
 * and to what contact, the code input, and Submit and request-code actions. CreateElements must
 * run first, because Submit and RequestNewCode read the _navData and _codeInput it sets. Submit
 * checks the format locally, verifies the code through ICredentialsRecoveryBehavior, and then
 * either opens the reset screen or shows an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.Recovery;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Recovery;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    /// <summary>
    /// Asks for the one-time code sent by SMS before a password reset from an e-mail link can go
    /// on; opened by PasswordResetBackgroundBehavior with MfaPasswordResetVerifyNavigationData.
    /// A right code opens the new password screen; an expired link offers a new one.
    /// </summary>
    public class MfaPasswordResetVerifyViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Submit rejects anything that is not exactly this many digits, after trimming, before any
        /// request is made.
        /// </summary>
        private const int CodeLength = 6;

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ICredentialsRecoveryBehavior _recoveryBehavior;
        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaResources _mfaResources;
        /// <summary>
        /// Set in CreateElements; the handlers read it later for the activation code and the
        /// fallback contact.
        /// </summary>
        private MfaPasswordResetVerifyNavigationData _navData;
        /// <summary>
        /// Rebuilt on each non-expired CreateElements call, with the previous text carried over; it
        /// stays null on the expired path, which has no Submit.
        /// </summary>
        private ElementTextInputViewModel _codeInput;

        public override string Title => ViewTitleStrings.ForgottenDetailsTitle;

        public MfaPasswordResetVerifyViewModel(IAnalyticsTracker analyticsTracker, ICredentialsRecoveryBehavior recoveryBehavior,
            IMfaBehavior mfaBehavior, IMfaResources mfaResources)
        {
            _analyticsTracker = analyticsTracker;
            _recoveryBehavior = recoveryBehavior;
            _mfaBehavior = mfaBehavior;
            _mfaResources = mfaResources;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            _navData = GetNavigationContext<MfaPasswordResetVerifyNavigationData>();
            // Expired link: only a message and one action are shown. The new-link screen gets
            // IsFromExpiredPasswordResetLink = true and replaces the navigation root.
            if (_navData.Error == ErrorType.Expired)
                return Sections(new ElementViewModel[] { new ElementTextViewModel(AccountOperationStrings.ResetCodeExpired, ElementTextStyle.Body) },
                    Action(AccountOperationStrings.RequestNewLink, () => SimpleNavigator.NavigateToRoot<PasswordRecoveryDetailsViewModel>(
                        new CredentialsRecoveryNavigationData { IsFromExpiredPasswordResetLink = true }.EncodeIntoDictionary())));

            // Body choice: any error or a non-Success status gives UnknownErrorBody. On success, a
            // null or empty FactorContact gives the unknown-number text; otherwise the contact is
            // formatted into VerificationCodeSentTo.
            var sent = _navData.Error == ErrorType.None && _navData.Status == MfaFactorGenerationStatus.Success;
            // Passing the old input's text keeps what was typed when the elements are rebuilt; on
            // the first build _codeInput is null, so the text starts as null.
            _codeInput = new ElementTextInputViewModel(_mfaResources.VerificationCode, _codeInput?.Text);
            return Sections(new ElementViewModel[]
                {
                    new ElementTextViewModel(_mfaResources.EnterVerificationCodeHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(!sent ? _mfaResources.UnknownErrorBody
                        : string.IsNullOrEmpty(_navData.FactorContact) ? _mfaResources.EnterVerificationCodeUnknownNumberBody
                        : string.Format(LoginOperationStrings.VerificationCodeSentTo, _navData.FactorContact), ElementTextStyle.Body),
                    _codeInput
                },
                Action(_mfaResources.Submit, Submit),
                Action(_mfaResources.RequestCodeNow, RequestNewCode, CallToActionStyleType.Link));
        }

        private async Task Submit()
        {
            // Trimming first means " 123456 " passes, while "12345" fails on length and "12a456"
            // fails on digits; char.IsDigit also accepts non-ASCII decimal digits.
            var code = _codeInput.Text?.Trim();
            if (code == null || code.Length != CodeLength || !code.All(char.IsDigit))
            {
                _codeInput.ErrorText = _mfaResources.InvalidMfaCodeFormat;
                return;
            }
            // A format error from an earlier attempt is cleared before the request, so a stale
            // message is not left showing during verification.
            _codeInput.ErrorText = null;
            await SimplePopupPresenter.ShowProgressAsync(_mfaResources.SubmittingCode);
            var error = await _recoveryBehavior.VerifyResetCode(code);
            await SimplePopupPresenter.DismissProgressAsync();
            // A null error means the code was accepted; otherwise the error may be an IApiError
            // with a code, an HTTP status and a JSON body.
            var apiError = error as IApiError;
            // The order of checks matters. InvalidCode is tested before status 401 or 404, so it
            // shows the remaining attempts: a body with RemainingAttempts 2 fills in 2, and a
            // missing value fills in 0. Other 401 or 404 errors show the incorrect-or-expired
            // text. Anything else raises an alert, with the no-network text for a ConnectionError.
            if (error == null)
                SimpleNavigator.NavigateToRoot<PasswordRecoveryResetViewModel>(new PasswordRecoveryNavigationData
                {
                    ActivationCode = _navData.ActivationCode,
                    MfaPasswordReset = true
                }.EncodeIntoDictionary());
            else if (apiError?.Code == "InvalidCode")
                _codeInput.ErrorText = string.Format(LoginOperationStrings.RemainingCodeAttempts, apiError.Body?.Value<int?>("RemainingAttempts") ?? 0);
            else if (apiError?.StatusCode == 401 || apiError?.StatusCode == 404)
                _codeInput.ErrorText = _mfaResources.MfaCodeIncorrectOrExpired;
            else
                ShowAlert(error is ConnectionError ? ErrorStrings.NoNetworkConnectionError : _mfaResources.UnknownErrorBody);
        }

        private async Task RequestNewCode()
        {
            // A null result or null ResultData counts as Failed.
            var result = await _mfaBehavior.GenerateFactor();
            var status = result?.ResultData?.Status ?? MfaFactorGenerationStatus.Failed;
            // On success, the contact from the new result is preferred, falling back to the one in
            // the navigation data; QuietWindowActive asks the user to try again shortly, and every
            // other status gives the generic error.
            ShowAlert(status == MfaFactorGenerationStatus.Success ? string.Format(LoginOperationStrings.CodeSent, result.ResultData.FactorContactDetail ?? _navData.FactorContact)
                : status == MfaFactorGenerationStatus.QuietWindowActive ? _mfaResources.RequestCodeShortly
                : _mfaResources.UnknownErrorBody);
        }

        /// <summary>
        /// Every action ignores the command's string argument and runs with
        /// ExecuteIfNotAlreadyExecuting, so a tap while a previous run, such as Submit, is still
        /// awaiting does not start a second run.
        /// </summary>
        private ElementActionViewModel Action(string text, Func<Task> action, CallToActionStyleType style = CallToActionStyleType.Primary) =>
            new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => action(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting), style, text);

        /// <summary>
        /// Wraps a synchronous action in a completed Task so navigation lambdas can use the async
        /// overload.
        /// </summary>
        private ElementActionViewModel Action(string text, Action action) => Action(text, () =>
        {
            action();
            return Task.CompletedTask;
        });

        /// <summary>
        /// The first array fills the content section and the params array fills the actions
        /// section; each collection's Context matches its section key.
        /// </summary>
        private static IList<ElementSectionViewModel> Sections(ElementViewModel[] general, params ElementViewModel[] actions) => new List<ElementSectionViewModel>
        {
            new ElementSectionViewModel { SectionKey = "MfaPasswordResetVerify", ElementCollections = new List<ElementCollectionViewModel> { new ElementCollectionViewModel { Context = "MfaPasswordResetVerify", Elements = general.ToList() } } },
            new ElementSectionViewModel { SectionKey = "MfaPasswordResetVerifyActions", ElementCollections = new List<ElementCollectionViewModel> { new ElementCollectionViewModel { Context = "MfaPasswordResetVerifyActions", Elements = actions.ToList() } } }
        };

        /// <summary>
        /// The alert has a single OK button with no command attached.
        /// </summary>
        private void ShowAlert(string message) => SimplePopupPresenter.ShowAlert(new AlertViewModel
        {
            Message = message,
            NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
        });
    }
}
