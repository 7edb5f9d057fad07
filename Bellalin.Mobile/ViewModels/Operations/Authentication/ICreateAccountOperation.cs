using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public interface ICreateAccountOperation : IElementSectionViewModelOperation<CreateAccountOperationModel>
    {
        string Password { get; }

        // Inline errors under the matching fields; null clears them.
        string DateOfBirthError { get; set; }

        string EmailError { get; set; }

        string ConfirmationEmailError { get; set; }
    }
}
