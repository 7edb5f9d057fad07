/*
 * Holds the presenter and the command that MfaDeactivationOperation runs with the code's contact
 * detail and the quiet window as text.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Popup;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class MfaDeactivationOperationModel
    {
        public ISimplePopupPresenter SimplePopupPresenter { get; set; }

        public IAsyncCommand<(string phoneNumber, string quietWindowRemaining)> DisableMfaCommand { get; set; }
    }
}
