/*
 * Creates the onward-journey command for the DayInsure proposition card, which reports the tap and
 * navigates to DayInsureBufferViewModel instead of opening a web page.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Propositions;

namespace SolsaVia.Core.Commands.Propositions
{
    public class DayInsurePropositionDisplayDataCommandCreator : IPropositionDisplayDataCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public DayInsurePropositionDisplayDataCommandCreator(IAnalyticsTracker analyticsTracker,
            ISimpleNavigator simpleNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        public IAsyncCommand CreatePropositionOnwardJourneyCommand()
        {
            return new NonMvvmCrossAsyncCommand(() =>
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.DayInsureCardTapped);
                _simpleNavigator.NavigateTo<DayInsureBufferViewModel>();
                // The work is synchronous, so the delegate returns an already completed task to
                // fit the async command; both calls have run by the time it returns.
                return Task.CompletedTask;
            });

        }
    }
}
