/*
 * Runs the page for submitting a single payment by bank transfer, built around a child view model.
 * Initialization reports the page. SetUp needs policy number navigation data; it creates the
 * exit-with-confirmation command and gives the child a done command and a help command built from
 * the policy and secure policy numbers. Tapping done reports analytics and moves to the completion
 * screen.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using JetBrains.Annotations;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentBacsPayUnisureViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Null until SetUp runs; the private setter lets SetUp create it once navigation data is
        /// available.
        /// </summary>
        public IAsyncCommand ExitCommand { get; private set; }
        public ISinglePaymentBacsPayUnisureChildViewModel ChildViewModel { get; }
        private readonly ISinglePaymentCommandCreator _commandCreator;

        public SinglePaymentBacsPayUnisureViewModel(
            [NotNull] IAnalyticsTracker analyticsTracker, 
            [NotNull] ISinglePaymentBacsPayUnisureChildViewModel childViewModel,
            [NotNull] ISinglePaymentCommandCreator commandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _commandCreator = commandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.SubmitBacsPayUnisurePageTag);
        }

        public void SetUp()
        {
            var policyNumberNavigationData = GetNavigationContext<PolicyNumberNavigationData>();
            // Each command gets its own analytics tag, so exit, help and done taps can be told
            // apart.
            ExitCommand = _commandCreator.CreateModalExitWithConfirmationCommand(SinglePaymentInAppTags.SubmitBacsPayUnisureExitActionTag);

            ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(DoneTapped), 
                _commandCreator.CreateNeedsHelpCommand(policyNumberNavigationData.PolicyNumber, policyNumberNavigationData.SecurePolicyNumber, SinglePaymentInAppTags.SubmitBacsPayUnisureNeedHelpActionTag));
        }

        /// <summary>
        /// Reports the done tap, then opens the completion screen with no navigation data and
        /// completes synchronously.
        /// </summary>
        private Task DoneTapped(string url)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.SubmitBacsPayUnisureDoneActionTag);

            SimpleNavigator.NavigateTo<SinglePaymentCompleteUnisureViewModel>(null);

            return Task.CompletedTask;
        }
    }
}
