using System;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel
    {
        event EventHandler<SinglePaymentFundAllocationEventArgs> UserEvent;

        void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand, IAsyncCommand editCommand, FundAllocationElementActionTags actionTags);

        // Shows the allocation again after it was changed on the edit screen.
        void UpdateFundAllocations();
    }
}
