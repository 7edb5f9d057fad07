/*
 * Exposes the email, password and opt-in choice collected by the set-up step, and lets the caller
 * clear the password.
 */
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public interface IRegistrationSetUpOperation : IElementSectionViewModelOperation<RegistrationOperationModel>
    {
        string Email { get; }

        string Password { get; }

        bool HasOptedIn { get; }

        void ClearPassword();
    }
}
