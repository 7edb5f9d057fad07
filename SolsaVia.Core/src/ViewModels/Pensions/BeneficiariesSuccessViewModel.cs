/*
 * Hosts the beneficiaries-success child view model: it reports the page state on initialization
 * and gives the child its done and close commands. The child receives those commands only when
 * SetUp is called. Each command reports its own analytics tag and then navigates back to
 * PensionViewModel, or to a new one, with no parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class BeneficiariesSuccessViewModel : BaseSolsaViaViewModel
    {
        public IBeneficiariesSuccessChildViewModel ChildViewModel { get; }
        public BeneficiariesSuccessViewModel(IAnalyticsTracker analyticsTracker,
            IBeneficiariesSuccessChildViewModel childViewModel) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        /// <summary>
        /// base.ViewIsInitializing is not called here; only the page state is reported.
        /// </summary>
        public override void ViewIsInitializing()
        {
            AnalyticsTracker.ReportAppState(PensionTags.ManageBeneficiariesSuccessPageTag);
        }

        public void SetUp()
        {
            // The done command accepts a string argument, which DoneAction ignores.
            var doneCommand = new NonMvvmCrossAsyncCommand<string>(DoneAction);
            var closeCommand = new NonMvvmCrossAsyncCommand(CloseAction);
            ChildViewModel.SetUp(doneCommand, closeCommand);
        }
        
        public Task CloseAction()
        {
            AnalyticsTracker.ReportUserAction(PensionTags.ManageBeneficiariesSuccessCloseTappedActionTag);
            SimpleNavigator.NavigateBackToOrNew<PensionViewModel>((IDictionary<string, string>)null);
            return Task.CompletedTask;
        }

        private Task DoneAction(string context)
        {
            AnalyticsTracker.ReportUserAction(PensionTags.ManageBeneficiariesSuccessDoneTappedActionTag);
            SimpleNavigator.NavigateBackToOrNew<PensionViewModel>((IDictionary<string, string>)null);
            return Task.CompletedTask;
        }
    }
}
