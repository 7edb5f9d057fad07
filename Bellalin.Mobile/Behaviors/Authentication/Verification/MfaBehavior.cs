/*
 * Routes two-step verification either to a sign-in still waiting for its code
 * (IOAuthAccountBehavior.PendingVerification while nobody is signed in) or to IMfaService for the
 * signed-in account. It publishes a success or error bus event for most outcomes. LastFactorId is
 * the shared state: factor generation through the service sets it, and resend, verify and
 * preference updates send it. A successful update clears it, so the expected order is generate,
 * verify, then update.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Authentication.Verification;
using Bellalin.Mobile.Services.Authentication.Verification.Models;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    /// <summary>
    /// Two-step verification. While a sign-in waits for its code (before any token), the
    /// preference and the code are those of that sign-in; once signed in they come from the
    /// account's settings.
    /// </summary>
    public class MfaBehavior : IMfaBehavior
    {
        // The server's quiet window between two codes.
        public const int OtpQuietWindowSeconds = 30;

        private readonly IMfaService _mfaService;
        private readonly IOAuthAccountBehavior _accountBehavior;
        private readonly ISessionStore _sessionStore;
        private readonly IEventBusPublisher _eventPublisher;

        public MfaBehavior(IMfaService mfaService, IOAuthAccountBehavior accountBehavior, ISessionStore sessionStore, IEventBusPublisher eventPublisher)
        {
            _mfaService = mfaService ?? throw new ArgumentNullException(nameof(mfaService));
            _accountBehavior = accountBehavior ?? throw new ArgumentNullException(nameof(accountBehavior));
            _sessionStore = sessionStore ?? throw new ArgumentNullException(nameof(sessionStore));
            _eventPublisher = eventPublisher ?? throw new ArgumentNullException(nameof(eventPublisher));
        }

        /// <summary>
        /// Always 30; Reported uses it to fill in any successful code result that came back with a
        /// window of 0.
        /// </summary>
        public int DefaultOtpQuietWindow => OtpQuietWindowSeconds;

        /// <summary>
        /// The factor of the last code sent to the signed-in user (for verifying it).
        /// </summary>
        public string LastFactorId { get; private set; }

        public async Task<Result<GetMfaPreferenceResult>> GetMfaPreference()
        {
            var pending = _accountBehavior.PendingVerification;
            // While a sign-in waits for its code, two-step verification is on by definition. The
            // preference is therefore reported as Active with the pending contact detail, without
            // asking the server.
            if (pending != null && !_sessionStore.IsSignedIn)
            {
                _eventPublisher.PublishEvent(new GetMfaPreferenceSuccessEvent());
                return new Result<GetMfaPreferenceResult>(new GetMfaPreferenceResult
                {
                    Preference = MfaPreference.Active,
                    FactorContactDetail = pending.FactorContactDetail
                });
            }
            // Not signed in and nothing pending: the call fails with an AuthenticationError and
            // publishes the error event.
            if (!_sessionStore.IsSignedIn)
                return PreferenceFailed(new AuthenticationError("Nobody is signed in."));

            var answer = await _mfaService.GetPreference().ConfigureAwait(false);
            if (answer.Error != null)
                return PreferenceFailed(answer.Error);
            // The parse ignores case, so "active" gives Active. Missing data or an unknown name
            // becomes a ServerError quoting the received value.
            if (answer.ResultData == null || !Enum.TryParse(answer.ResultData.Preference, true, out MfaPreference preference))
                return PreferenceFailed(new ServerError("Unknown two-step verification preference: " + answer.ResultData?.Preference));

            _eventPublisher.PublishEvent(new GetMfaPreferenceSuccessEvent());
            return new Result<GetMfaPreferenceResult>(new GetMfaPreferenceResult
            {
                Preference = preference,
                FactorContactDetail = answer.ResultData.FactorContactDetail
            });
        }

        public async Task<Result<GenerateFactorResult>> GenerateFactor()
        {
            Result<GenerateFactorResult> result;
            if (_accountBehavior.PendingVerification != null && !_sessionStore.IsSignedIn)
            {
                // On the pending sign-in path the code comes from the account behavior, and
                // LastFactorId is left unchanged.
                result = await _accountBehavior.ResendLoginCode().ConfigureAwait(false);
            }
            else
            {
                result = FactorResult(await _mfaService.GenerateFactor().ConfigureAwait(false));
            }
            return Reported(result);
        }

        /// <summary>
        /// This overload always goes to the service, even during a pending sign-in.
        /// </summary>
        public async Task<Result<GenerateFactorResult>> GenerateFactor(string phoneNumber)
            => Reported(FactorResult(await _mfaService.GenerateFactor(phoneNumber).ConfigureAwait(false)));

        public async Task<Result<GenerateFactorResult>> ResendFactor()
        {
            var answer = await _mfaService.ResendFactor(LastFactorId).ConfigureAwait(false);
            // A ResendTooSoon refusal returns QuietWindowActive with no error, a window of 0, and
            // no published event.
            if ((answer.Error as IApiError)?.Code == "ResendTooSoon")
                return new Result<GenerateFactorResult>(new GenerateFactorResult { Status = MfaFactorGenerationStatus.QuietWindowActive });
            return Reported(FactorResult(answer));
        }

        public async Task<Result> VerifyFactor(string code)
        {
            // LastFactorId is null if no code has been generated through the service on this
            // instance.
            var answer = await _mfaService.VerifyFactor(LastFactorId, code).ConfigureAwait(false);
            if (answer.Error == null)
                _eventPublisher.PublishEvent(new VerifyFactorSuccessEvent());
            else
                _eventPublisher.PublishEvent(new VerifyFactorErrorEvent());
            return new Result(answer.Error);
        }

        public async Task<Result<GetMfaPreferenceResult>> UpdateMfaPreference(MfaPreference preference)
        {
            // The preference is sent by its enum name, together with the verified factor's id.
            var answer = await _mfaService.UpdatePreference(preference.ToString(), LastFactorId).ConfigureAwait(false);
            if (answer.Error != null || !Enum.TryParse(answer.ResultData?.Preference, true, out MfaPreference updated))
            {
                _eventPublisher.PublishEvent(new UpdateMfaPreferenceErrorEvent());
                // A clean answer with an unparseable preference still fails, using a ServerError
                // in place of the missing error.
                return new Result<GetMfaPreferenceResult>(null, answer.Error ?? new ServerError("Unknown two-step verification preference"));
            }
            // Cleared so a later preference change needs a freshly sent and verified code.
            LastFactorId = null;
            _eventPublisher.PublishEvent(new UpdateMfaPreferenceSuccessEvent());
            return new Result<GetMfaPreferenceResult>(new GetMfaPreferenceResult { Preference = updated, FactorContactDetail = answer.ResultData.FactorContactDetail });
        }

        private Result<GenerateFactorResult> FactorResult(ServiceResult<MfaFactorAnswer> answer)
        {
            if (answer.Error != null)
                return new Result<GenerateFactorResult>(new GenerateFactorResult { Status = MfaFactorGenerationStatus.Failed }, answer.Error);
            // The previous id is kept when a successful answer carries none.
            LastFactorId = answer.ResultData?.FactorId ?? LastFactorId;
            // The service answer gives no quiet window here, so each success reports the default
            // 30 seconds.
            return new Result<GenerateFactorResult>(new GenerateFactorResult
            {
                Status = MfaFactorGenerationStatus.Success,
                FactorContactDetail = answer.ResultData?.FactorContactDetail,
                GenerateOtpQuietWindowRemaining = DefaultOtpQuietWindow
            });
        }

        private Result<GenerateFactorResult> Reported(Result<GenerateFactorResult> result)
        {
            // Only successful results are touched. For example, a pending-login resend with a
            // window of 0 becomes 30, while Failed results keep theirs.
            if (result.ResultData != null && result.ResultData.Status == MfaFactorGenerationStatus.Success && result.ResultData.GenerateOtpQuietWindowRemaining == 0)
                result.ResultData.GenerateOtpQuietWindowRemaining = DefaultOtpQuietWindow;

            // The event choice looks at Error only, not at Status.
            if (result.Error == null)
                _eventPublisher.PublishEvent(new GenerateFactorSuccessEvent());
            else
                _eventPublisher.PublishEvent(new GenerateFactorErrorEvent());
            return result;
        }

        private Result<GetMfaPreferenceResult> PreferenceFailed(Error error)
        {
            _eventPublisher.PublishEvent(new GetMfaPreferenceErrorEvent());
            return new Result<GetMfaPreferenceResult>(null, error);
        }
    }
}
