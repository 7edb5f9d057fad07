using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.User;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.Behaviors.Authentication.Registration
{
    /// <summary>
    /// Registering an online account with the insurer (api/registration/...), by the activation
    /// code of a letter or by the customer's details and a policy number. One instance keeps the
    /// guest user of a self-registration from one screen to the next.
    /// </summary>
    public interface IUserRegistrationBehavior
    {
        Task<UserRegistrationCodeValidationStatus> ValidateActivationCode(string activationCode);

        /// <summary>Registers with a validated activation code.</summary>
        Task<RegistrationAnswer> Register(string activationCode, DateTime dateOfBirth, string username, string email, string password);

        Task<EmailValidationStatus> ValidateEmail(string email);

        Task<RegistrationStatus> CreateGuestUser(string email, string password, bool marketingConsent);

        Task<RegistrationStatus> ValidateGuestUser(string firstName, string lastName, DateTime dateOfBirth, string postcode);

        /// <summary>Checks the policy against the guest user's details and, when it matches,
        /// registers the account holding it (the guest's e-mail address is its username).</summary>
        Task<PolicyValidationStatus> RegisterPolicy(string policyNumber);
    }

    /// <summary>
    /// How registering went: an error the screens know, or the server's error code for the
    /// fields (UsernameTaken, InvalidUsername, WeakPassword...), both null on success.
    /// </summary>
    public class RegistrationAnswer
    {
        public UserRegistrationError? Error { get; set; }

        public string FieldErrorCode { get; set; }

        public string Message { get; set; }
    }
}
