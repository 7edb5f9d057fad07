/*
 * Edit-beneficiary screen: SetUp takes the index of the beneficiary to edit, and UserEvent reports
 * its actions.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IEditBeneficiaryChildViewModel
    {
        event EventHandler<EditBeneficiaryEventType> UserEvent;

        IAsyncCommand ExitCommand { get; }

        void SetUp(int beneficiaryIndex);
    }
}
