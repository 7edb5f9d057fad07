using Bellalin.Mobile.Application.Support.Async.Command;
using System;

namespace Bellalin.Mobile.ViewModels.Support
{
    /// <summary>
    /// The platform part of the delete account screen; IsSubmitSuccess tells whether the last
    /// submit removed the account.
    /// </summary>
    public interface IDeleteAccountChildViewModel
    {
        // Leaves the journey (the screen's close button).
        IAsyncCommand ExitCommand { get; }

        event EventHandler<DeleteAccountEventType> UserEvent;

        bool IsSubmitSuccess { get; }

        void SetUp();
    }
}
