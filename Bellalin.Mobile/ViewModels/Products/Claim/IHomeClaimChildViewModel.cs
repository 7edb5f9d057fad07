/*
 * Exposes the home claim content's setup and the event raised when a call line is tapped, before
 * dialling.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Products.Claim
{
    public interface IHomeClaimChildViewModel
    {
        event EventHandler<HomeClaimEventType> OnClickEvent;

        void SetUp(string policyNumber, IAsyncCommand privacyPolicyCommand, IAsyncCommand<string> onlineClaimCommand);
    }
}
