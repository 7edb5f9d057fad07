/*
 * Sends the account-recovery requests as POSTs through IHttpServiceClient and turns each
 * ServiceResult into the status enum a screen expects. Each mapper checks in the same order: no
 * error is success, a ConnectionError is DeviceAccessBlocked, and anything else goes to StatusOf.
 * The reset request and the username reminder go unauthorised; the code check and the new password
 * go authorised. A successful reset clears the session store.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.Registration;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Behaviors.Authentication.Recovery
{
    public class CredentialsRecoveryBehavior : ICredentialsRecoveryBehavior
    {
        private readonly IHttpServiceClient _http;
        private readonly ISessionStore _sessionStore;

        public CredentialsRecoveryBehavior(IHttpServiceClient http, ISessionStore sessionStore)
        {
            _http = http ?? throw new ArgumentNullException(nameof(http));
            // Unlike the client, the store is not null-checked; with a null store a successful
            // reset simply clears nothing.
            _sessionStore = sessionStore;
        }

        public async Task<ForgottenPasswordResult> RequestPasswordReset(string username, string dateOfBirth)
        {
            var answer = await Send("api/password-reset/request", new { Username = username?.Trim(), DateOfBirth = dateOfBirth }, false);
            return new ForgottenPasswordResult
            {
                Status = answer.Error == null ? ForgottenPasswordStatus.Success
                    : answer.Error is ConnectionError ? ForgottenPasswordStatus.DeviceAccessBlocked
                    : StatusOf(answer, ForgottenPasswordStatus.PortcullisDetected, ForgottenPasswordStatus.Failed)
            };
        }

        public async Task<Error> VerifyResetCode(string code) => (await Send("api/password-reset/verify", new { Code = code?.Trim() }, true)).Error;

        public async Task<UpdatePasswordResult> ResetPassword(string activationCode, string newPassword)
        {
            var answer = await Send("api/password-reset", new { ActivationCode = activationCode, NewPassword = newPassword }, true);
            // The reset link's token (kept as the authorization) is spent once the password is set.
            if (answer.Error == null)
                _sessionStore?.Clear();
            return new UpdatePasswordResult
            {
                Status = answer.Error == null ? UpdatePasswordStatus.Success
                    : answer.Error is ConnectionError ? UpdatePasswordStatus.DeviceAccessBlocked
                    : StatusOf(answer, UpdatePasswordStatus.Unauthorised, UpdatePasswordStatus.Unauthorised)
            };
        }

        public async Task<ForgottenUsernameResult> RemindUsername(string email, string dateOfBirth)
        {
            var answer = await Send("api/username-reminder", new { Email = email?.Trim(), DateOfBirth = dateOfBirth }, false);
            return new ForgottenUsernameResult
            {
                FoundUsername = answer.ResultData?.Value<string>("FoundUsername"),
                Status = answer.Error == null ? ForgottenUsernameStatus.Success
                    : answer.Error is ConnectionError ? ForgottenUsernameStatus.DeviceAccessBlocked
                    : StatusOf(answer, ForgottenUsernameStatus.PortcullisDetected, ForgottenUsernameStatus.Failure)
            };
        }

        /// <summary>
        /// A refused request's Status, as the server names it; the security block has its own.
        /// </summary>
        private static TStatus StatusOf<TStatus>(ServiceResult<JObject> answer, TStatus portcullis, TStatus otherwise) where TStatus : struct
        {
            var apiError = answer.Error as IApiError;
            // The block code is checked before the body, so it wins over any Status the body
            // names; a non-API error has neither code nor body and falls through to otherwise.
            if (apiError?.Code == UserRegistrationBehavior.PortcullisCode)
                return portcullis;
            // A case-sensitive parse into the caller's enum: a body Status of "Failed" gives
            // Failed, while a missing or unknown name gives otherwise.
            return Enum.TryParse(apiError?.Body?.Value<string>("Status"), out TStatus status) ? status : otherwise;
        }

        private Task<ServiceResult<JObject>> Send(string path, object body, bool authorised) =>
            _http.SendAsync<JObject>(HttpMethod.Post, path, body, authorised);
    }
}
