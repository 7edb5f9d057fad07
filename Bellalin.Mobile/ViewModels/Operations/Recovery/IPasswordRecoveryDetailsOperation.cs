using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Recovery
{
    public interface IPasswordRecoveryDetailsOperation : IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>
    {
        // The username shown in the form when it opens (for example one just recovered).
        string DisplayUsername { get; set; }

        string Username { get; }

        string DateOfBirth { get; }

        void ClearInputs();
    }
}
