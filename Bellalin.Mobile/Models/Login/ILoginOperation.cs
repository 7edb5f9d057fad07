using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.Models.Login
{
    /// <summary>
    /// Builds the login form and runs the login when it is submitted.
    /// </summary>
    public interface ILoginOperation : IElementSectionViewModelOperation<LoginOperationModel>
    {
        /// <summary>
        /// The password as last entered.
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Shows the credentials fields in their error state.
        /// </summary>
        bool HasCredentialsError { get; set; }

        /// <summary>
        /// Prepares the form (and offers biometric login when set up); after a two-step password
        /// reset biometric login is not offered.
        /// </summary>
        Task Initialize(bool mfaPasswordReset);
    }
}
