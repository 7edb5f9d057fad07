/*
 * Contract for the fast-track registration form: it holds the entered Code, checks it
 * asynchronously through ValidateCode, and shows or clears the error message under the code field.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Models.User;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public interface IFastTrackRegistrationOperation : IElementSectionViewModelOperation<FastTrackRegistrationOperationModel>
    {
        string Code { get; set; }

        Task<UserRegistrationCodeValidationStatus> ValidateCode();

        // Shows the message under the code field; null clears it.
        void UpdateFastTrackValidationErrorMessage(string message);
    }
}
