using System.Threading.Tasks;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;

namespace Bellalin.Mobile.Behaviors.Authentication.Recovery
{
    /// <summary>
    /// Getting back into an account (api/password-reset/..., api/username-reminder): the reset
    /// e-mail, the two-step code of a reset, the new password and the username reminder.
    /// Dates of birth are sent as yyyy-MM-dd.
    /// </summary>
    public interface ICredentialsRecoveryBehavior
    {
        Task<ForgottenPasswordResult> RequestPasswordReset(string username, string dateOfBirth);

        /// <summary>Checks the code sent for a reset (the reset link's token authorises it):
        /// null when right, else the error (an IApiError: InvalidCode with RemainingAttempts,
        /// CodeExpired, TooManyAttempts...).</summary>
        Task<Error> VerifyResetCode(string code);

        Task<UpdatePasswordResult> ResetPassword(string activationCode, string newPassword);

        Task<ForgottenUsernameResult> RemindUsername(string email, string dateOfBirth);
    }
}
