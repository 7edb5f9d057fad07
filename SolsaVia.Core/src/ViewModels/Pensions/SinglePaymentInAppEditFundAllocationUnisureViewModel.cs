/*
 * Hosts a child fund allocation editor, supplying it with a confirm command and an analytics tag,
 * while reporting page state and owning the exit command. Confirm and exit each report their own
 * tag and then pop this page. ExitCommand stays null until ViewIsInitializing has run, and the
 * child is configured only when SetUp is called.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppEditFundAllocationUnisureViewModel : BaseSolsaViaViewModel
    {
        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentEditFundAllocationUnisureChildViewModel ChildViewModel { get; }

        public SinglePaymentInAppEditFundAllocationUnisureViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentEditFundAllocationUnisureChildViewModel childViewModel) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.EditAllocationPageTag);
            // Created here rather than in the constructor, so it is null before initialization.
            ExitCommand = new NonMvvmCrossAsyncCommand(DismissTapped);
        }

        public void SetUp()
        {
            ChildViewModel.SetUp(
                new NonMvvmCrossAsyncCommand(ConfirmTapped),
                SinglePaymentInAppTags.EditAllocationFundInfoTappedActionTag);
        }

        private Task DismissTapped() => ReportUserActionAndClose(SinglePaymentInAppTags.EditAllocationExitActionTag);
        private Task ConfirmTapped() => ReportUserActionAndClose(SinglePaymentInAppTags.EditAllocationConfirmActionTag);

        /// <summary>
        /// Shared by dismiss and confirm. The tag is reported before Pop, so the action is recorded
        /// as the page closes.
        /// </summary>
        private Task ReportUserActionAndClose(string analyticsTag)
        {
            AnalyticsTracker.ReportUserAction(analyticsTag);

            SimpleNavigator.Pop(null, true);
            return Task.CompletedTask;
        }
    }
}
