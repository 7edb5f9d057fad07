/*
 * Builds the number entry screen. On Continue it normalises and checks the number locally before
 * asking the MFA behaviour to send a code. The typed text lives in _number, which survives rebuilt
 * sections. _model and _numberInput are set by CreateElementSections and used by Continue and
 * ShowError. Success hands the number and the quiet window to the model's ContinueCommand, and any
 * other outcome stays on this screen with an inline error or an alert.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    /// <summary>
    /// The mobile number step of turning two-step verification on (registered as
    /// "MfaActivationStartOperation"): a UK mobile number is checked, a code is sent to it, and
    /// ContinueCommand gets the number and the quiet window before another code may be asked for.
    /// </summary>
    public class MfaActivationStartOperation : IElementSectionViewModelOperation<MfaActivationStartOperationModel>
    {
        public const string RegistrationName = "MfaActivationStartOperation";
        /// <summary>
        /// After whitespace is removed, the number must start with +44 or 0, then 7, then exactly
        /// nine digits. A number typed as "07" plus nine digits in spaced groups passes; a dash,
        /// brackets, or "44" without the plus fails.
        /// </summary>
        private static readonly Regex UkMobileNumber = new Regex(@"^(?:\+44|0)7\d{9}$");

        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaResources _mfaResources;
        private MfaActivationStartOperationModel _model;
        private ElementTextInputViewModel _numberInput;
        /// <summary>
        /// Kept outside the input so that a rebuilt input starts with the text already typed.
        /// </summary>
        private string _number;

        public MfaActivationStartOperation(IMfaBehavior mfaBehavior, IMfaResources mfaResources)
        {
            _mfaBehavior = mfaBehavior;
            _mfaResources = mfaResources;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(MfaActivationStartOperationModel model)
        {
            _model = model ?? throw new ArgumentNullException(nameof(model));
            _numberInput = new ElementTextInputViewModel(_mfaResources.MobileNumber, _number, null, (context, text) => _number = text)
            {
                DataContext = "MobileNumber"
            };
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("MfaActivationStartNumber",
                    new ElementTextViewModel(_mfaResources.EnterNumberHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(_mfaResources.EnterNumberBody, ElementTextStyle.Body),
                    _numberInput),
                ElementSectionsChildViewModel.CreateSection("MfaActivationStartActions",
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => Continue(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Primary, _mfaResources.Continue))
            };
        }

        private async Task Continue()
        {
            // Every whitespace character is stripped, not just the ends, and a null entry counts
            // as empty and fails the check.
            var number = new string((_number ?? string.Empty).Where(c => !char.IsWhiteSpace(c)).ToArray());
            if (!UkMobileNumber.IsMatch(number))
            {
                ShowError(_mfaResources.EnterValidMobileDetails);
                return;
            }
            // A passing number clears any earlier inline error before the request.
            ShowError(null);

            var presenter = _model.SimplePopupPresenter;
            presenter?.ShowProgress(string.Empty);
            var result = await _mfaBehavior.GenerateFactor(number);
            // Progress is dismissed only when a presenter was given, matching the guarded show
            // above.
            if (presenter != null)
                await presenter.DismissProgressAsync();

            if (result.ResultData?.Status == MfaFactorGenerationStatus.Success)
            {
                // The quiet window is turned into invariant-culture text, so it does not depend on
                // the device's locale. The normalised number, not the raw input, is passed on.
                await _model.ContinueCommand.ExecuteAsync((number, result.ResultData.GenerateOtpQuietWindowRemaining.ToString(CultureInfo.InvariantCulture)));
            }
            else if ((result.Error as IApiError)?.Code == "InvalidPhoneNumber")
            {
                // The server's InvalidPhoneNumber error gets the same inline message as the local
                // check.
                ShowError(_mfaResources.EnterValidMobileDetails);
            }
            else
            {
                // Any other result, including a non-success status with no error, ends in the
                // shared unknown-error alert.
                MfaFactorVerifyOperation.ShowAlert(presenter, _mfaResources.UnknownErrorBody, _mfaResources.UnknownErrorHeading);
            }
        }

        private void ShowError(string message) => _numberInput.ErrorText = message;
    }
}
