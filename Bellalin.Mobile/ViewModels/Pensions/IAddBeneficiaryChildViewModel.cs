using Bellalin.Mobile.Application.Support.Async.Command;
using System;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IAddBeneficiaryChildViewModel
    {
        // Leaves the journey (the screen's close button).
        IAsyncCommand ExitCommand { get; }

        event EventHandler<AddBeneficiaryEventType> UserEvent;

        void SetUp();
    }
}
