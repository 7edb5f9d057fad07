/*
 * Posts the registration steps unauthorised through IHttpServiceClient and maps each outcome onto
 * the enum its screen uses, checking for a ConnectionError first and then the server's error code.
 * Self-registration keeps state between calls. CreateGuestUser stores the guest id and e-mail,
 * ValidateGuestUser PUTs details to that guest's path, and RegisterPolicy sends the id and uses
 * the e-mail as username. They only work in that order on one instance.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Models.User;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Behaviors.Authentication.Registration
{
    public class UserRegistrationBehavior : IUserRegistrationBehavior
    {
        /// <summary>
        /// The server's code for a security block; CredentialsRecoveryBehavior compares against it
        /// too.
        /// </summary>
        public const string PortcullisCode = "PortcullisDetected";
        private const string DateFormat = "yyyy-MM-dd";

        private readonly IHttpServiceClient _http;
        /// <summary>
        /// Null until CreateGuestUser gets an id back; cleared again after a successful
        /// RegisterPolicy.
        /// </summary>
        private string _guestUserId;
        private string _guestEmail;

        public UserRegistrationBehavior(IHttpServiceClient http)
        {
            _http = http ?? throw new ArgumentNullException(nameof(http));
        }

        public async Task<UserRegistrationCodeValidationStatus> ValidateActivationCode(string activationCode)
        {
            var answer = await Post("api/registration/activation-code", new { ActivationCode = activationCode?.Trim() });
            if (answer.Error is ConnectionError)
                return UserRegistrationCodeValidationStatus.NoNetwork;
            // Checked before the Status field, so a block wins over any status the body names.
            if (Code(answer) == PortcullisCode)
                return UserRegistrationCodeValidationStatus.Portcullis;
            // The Status is read from the success data, or failing that from the error body. A
            // missing or unknown name maps to Connectivity.
            var status = (answer.ResultData ?? (answer.Error as IApiError)?.Body)?.Value<string>("Status");
            return Enum.TryParse(status, out UserRegistrationCodeValidationStatus parsed) ? parsed : UserRegistrationCodeValidationStatus.Connectivity;
        }

        public async Task<RegistrationAnswer> Register(string activationCode, DateTime dateOfBirth, string username, string email, string password)
        {
            var answer = await Post("api/registration/register", new
            {
                ActivationCode = activationCode?.Trim(),
                DateOfBirth = dateOfBirth.ToString(DateFormat),
                Username = username?.Trim(),
                Email = email?.Trim(),
                Password = password
            });
            if (answer.Error == null)
                return new RegistrationAnswer();
            if (answer.Error is ConnectionError)
                return new RegistrationAnswer { Error = UserRegistrationError.NetworkError };
            var code = Code(answer);
            switch (code)
            {
                case PortcullisCode:
                    return new RegistrationAnswer { Error = UserRegistrationError.PortcullisDetected };
                // Each of these labels must match a member name of UserRegistrationError, because
                // Enum.Parse below converts the code by name and throws if no member matches.
                case "AccountLocked":
                case nameof(UserRegistrationError.DateOfBirthMismatch):
                case nameof(UserRegistrationError.EmailAlreadyUsed):
                case nameof(UserRegistrationError.InvalidEmail):
                    return new RegistrationAnswer { Error = (UserRegistrationError)Enum.Parse(typeof(UserRegistrationError), code) };
            }
            // Any other code is handed back for the field screens; an error with no code is
            // reported as "Unknown".
            return new RegistrationAnswer { FieldErrorCode = code ?? "Unknown", Message = answer.Error.Message };
        }

        public async Task<EmailValidationStatus> ValidateEmail(string email)
        {
            var answer = await Post("api/registration/email-check", new { Email = email?.Trim() });
            // A clean answer whose Available is false or missing counts as InUse.
            if (answer.Error == null)
                return answer.ResultData?.Value<bool>("Available") == true ? EmailValidationStatus.Valid : EmailValidationStatus.InUse;
            if (answer.Error is ConnectionError)
                return EmailValidationStatus.CommsFailure;
            // Any API error other than the block is treated as an invalid address.
            return Code(answer) == PortcullisCode ? EmailValidationStatus.PortcullisDetected : EmailValidationStatus.EmailInvalid;
        }

        public async Task<RegistrationStatus> CreateGuestUser(string email, string password, bool marketingConsent)
        {
            var answer = await Post("api/registration/guest-users", new { Email = email?.Trim(), Password = password, MarketingConsent = marketingConsent });
            // The old id is kept when the answer carries none. The e-mail is remembered trimmed,
            // and only after a successful call.
            _guestUserId = answer.ResultData?.Value<string>("GuestUserId") ?? _guestUserId;
            _guestEmail = answer.Error == null ? email?.Trim() : _guestEmail;
            return ToRegistrationStatus(answer);
        }

        public async Task<RegistrationStatus> ValidateGuestUser(string firstName, string lastName, DateTime dateOfBirth, string postcode)
        {
            // With no guest id the path ends in an empty segment. The id is escaped, so reserved
            // characters cannot alter the path.
            var answer = await _http.SendAsync<JObject>(HttpMethod.Put, "api/registration/guest-users/" + Uri.EscapeDataString(_guestUserId ?? string.Empty), new
            {
                FirstName = firstName?.Trim(),
                LastName = lastName?.Trim(),
                DateOfBirth = dateOfBirth.ToString(DateFormat),
                Postcode = postcode?.Trim()
            }, false);
            return ToRegistrationStatus(answer);
        }

        public async Task<PolicyValidationStatus> RegisterPolicy(string policyNumber)
        {
            var answer = await Post("api/registration/policy-validation", new { GuestUserId = _guestUserId, PolicyNumber = policyNumber?.Trim() });
            // Registration runs only after the policy check passes; if either step fails, that
            // step's error is mapped below.
            if (answer.Error == null)
                answer = await Post("api/registration/register", new { GuestUserId = _guestUserId, PolicyNumber = policyNumber?.Trim(), Username = _guestEmail });
            if (answer.Error == null)
            {
                // Only the id is cleared; the remembered e-mail stays until the next successful
                // CreateGuestUser.
                _guestUserId = null;
                return PolicyValidationStatus.Success;
            }
            if (answer.Error is ConnectionError)
                return PolicyValidationStatus.NoNetworkConnection;
            switch (Code(answer))
            {
                case "AlreadyRegistered":
                    return PolicyValidationStatus.AlreadyRegistered;
                case PortcullisCode:
                    return PolicyValidationStatus.PolicySuppressed;
                default:
                    return PolicyValidationStatus.ValidationError;
            }
        }

        /// <summary>
        /// Shared by both guest-user steps. Any API code other than the block or InvalidPostcode
        /// becomes DetailsInvalid.
        /// </summary>
        private static RegistrationStatus ToRegistrationStatus(ServiceResult<JObject> answer)
        {
            if (answer.Error == null)
                return RegistrationStatus.Successful;
            if (answer.Error is ConnectionError)
                return RegistrationStatus.CommsFailure;
            switch (Code(answer))
            {
                case PortcullisCode:
                    return RegistrationStatus.PortcullisDetected;
                case "InvalidPostcode":
                    return RegistrationStatus.InvalidPostcode;
                default:
                    return RegistrationStatus.DetailsInvalid;
            }
        }

        private Task<ServiceResult<JObject>> Post(string path, object body) => _http.SendAsync<JObject>(HttpMethod.Post, path, body, false);

        /// <summary>
        /// Null for a connection error or any error that is not an IApiError.
        /// </summary>
        private static string Code(ServiceResult<JObject> answer) => (answer.Error as IApiError)?.Code;
    }
}
