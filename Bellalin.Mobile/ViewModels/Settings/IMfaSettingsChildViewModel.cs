using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Bellalin.Mobile.ViewModels.Settings
{
    /// <summary>
    /// The platform part of the two-step verification settings: it loads the settings (Refresh) and
    /// runs the callback for the outcome (success, connection error, technical error).
    /// </summary>
    public interface IMfaSettingsChildViewModel
    {
        event EventHandler<MfaSettingsEventArgs> OnUserEvent;

        void SetUp(ICommand refreshSuccessCallback, ICommand refreshConnectionErrorCallback, ICommand refreshTechnicalErrorCallback);

        Task Refresh(bool forceRefresh);

        void ViewIsNoLongerVisible();
    }
}
