/*
 * Fund share editing screen; SetUp takes the command that runs once the shares add up to 100.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentEditFundAllocationUnisureChildViewModel
    {
        void SetUp(IAsyncCommand confirmCommand, string fundInfoTappedActionTag);
    }
}
