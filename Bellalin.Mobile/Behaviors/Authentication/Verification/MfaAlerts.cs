/*
 * Shows the two-step verification screens' alerts through whichever presenter Setup last stored.
 * Until Setup is called, or after it is given null, alerts are silently skipped.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    /// <summary>
    /// The two-step verification screens' alerts, shown with the popup presenter of the screen that
    /// set them up; each closes with OK.
    /// </summary>
    public class MfaAlerts : IMfaAlerts
    {
        private readonly IMfaResources _mfaResources;
        /// <summary>
        /// Replaced on each Setup, so one instance serves the screen that set it up most recently.
        /// </summary>
        private ISimplePopupPresenter _popupPresenter;

        public MfaAlerts(IMfaResources mfaResources)
        {
            _mfaResources = mfaResources;
        }

        public void Setup(ISimplePopupPresenter popupPresenter) => _popupPresenter = popupPresenter;

        /// <summary>
        /// The connection alert reuses the generic alert with the settings connection-error heading
        /// and body from IMfaResources.
        /// </summary>
        public void NeedInternetConnectivityAlert()
            => ServerErrorAlert(_mfaResources.SettingsConnectionErrorHeading, _mfaResources.SettingsConnectionErrorBody);

        public void ServerErrorAlert(string title, string message)
        {
            _popupPresenter?.ShowAlert(new AlertViewModel
            {
                Title = title,
                Message = message,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });
        }
    }
}
