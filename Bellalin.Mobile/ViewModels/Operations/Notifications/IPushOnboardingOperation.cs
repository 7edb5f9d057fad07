using System;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Notifications
{
    public interface IPushOnboardingOperation : IElementSectionViewModelOperation<PushOnboardingOperationModel>
    {
        // Takes the platform's request for notification permission, run when the user taps allow.
        void Initialize(Action requestNotificationAuthorization);

        // Runs with the user's answer (true = allow) and registers or declines push notifications.
        IAsyncCommand<bool> ResponseToNotificationsDialogCommand { get; }
    }
}
