using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Popup.ViewModels;

namespace Bellalin.Mobile.Presentation.Popup
{
    /// <summary>
    /// Dialogs over the current screen: alerts, element-based alerts, action sheets and the blocking
    /// progress indicator. The platform implements it; the calls may come from any thread.
    /// </summary>
    public interface ISimplePopupPresenter
    {
        void ShowAlert(AlertViewModel alertViewModel);

        void DismissAlert();

        void ShowElementBasedAlert(ElementBasedAlertViewModel alertViewModel);

        void DismissElementBasedAlert();

        void ShowSheet(SheetViewModel sheetViewModel);

        /// <summary>Shows the progress indicator with this message (or updates the message shown).</summary>
        void ShowProgress(string message);

        /// <summary>Hides the progress indicator, then runs onDismissed (also when none was shown).</summary>
        void DismissProgress(Action onDismissed = null);

        /// <summary>Ends when the progress indicator is shown.</summary>
        Task ShowProgressAsync(string message);

        /// <summary>Ends when the progress indicator is hidden.</summary>
        Task DismissProgressAsync();
    }
}
