/*
 * Contract for the reset form, exposing the new password exactly as the user typed it.
 */
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    public interface IPasswordRecoveryResetOperation : IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>
    {
        string Password { get; }
    }
}
