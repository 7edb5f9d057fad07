/*
 * Review-beneficiaries screen: SetUp takes the action that moves the journey on, and UserEvent
 * reports submit and exit.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IReviewBeneficiariesChildViewModel
    {
        event EventHandler<ReviewBeneficiariesEventType> UserEvent;

        IAsyncCommand ExitCommand { get; }

        void SetUp(Action onwardJourneyAction);
    }
}
