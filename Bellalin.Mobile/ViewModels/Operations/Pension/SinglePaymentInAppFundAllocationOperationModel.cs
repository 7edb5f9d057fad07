/*
 * Holds the fund-allocation step's action tags and its commands. NextCommand and NeedHelpCommand
 * take a string, while the call and edit-allocation commands take none.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppFundAllocationOperationModel
    {
        public FundAllocationElementActionTags ActionTags { get; set; }

        public IAsyncCommand<string> NextCommand { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }

        public IAsyncCommand CallUsCommand { get; set; }

        public IAsyncCommand EditFundAllocationCommand { get; set; }
    }
}
