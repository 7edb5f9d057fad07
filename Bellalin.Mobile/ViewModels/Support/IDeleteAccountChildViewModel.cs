using System;

namespace Bellalin.Mobile.ViewModels.Support
{
    /// <summary>
    /// The platform part of the delete account screen; IsSubmitSuccess tells whether the last
    /// submit removed the account.
    /// </summary>
    public interface IDeleteAccountChildViewModel
    {
        event EventHandler<DeleteAccountEventType> UserEvent;

        bool IsSubmitSuccess { get; }

        void SetUp();
    }
}
