using Bellalin.Mobile.Application.Support.Async.Command;
using System;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IManageBeneficiariesChildViewModel
    {
        // Leaves the journey (the screen's close button).
        IAsyncCommand ExitCommand { get; }

        event EventHandler<ManageBeneficiariesEventType> UserEvent;

        // editBeneficiaryAction takes the index of the beneficiary to edit.
        void SetUp(Action continueAction, Action<int> editBeneficiaryAction, Action addBeneficiaryAction);

        // Applies the additions, edits and deletions made on the other screens of the journey.
        void ProcessPendingTransactions();
    }
}
