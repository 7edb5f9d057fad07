/*
 * Runs the card-payment page of the Unisure single-payment flow. It gives a child view model the
 * command to run once a payment is taken, reports each user event the child raises as an analytics
 * action, and moves on to the Unisure completion page after payment. SetUp must run before the
 * child raises events or the user exits, because SetUp creates ExitCommand, subscribes to
 * UserEvent and hands the child its success command. ViewWillBeCleanedUp removes the subscription.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentCardPayUnisureViewModel : BaseSolsaViaViewModel
    {
        private readonly ISinglePaymentCommandCreator _commandCreator;

        public SinglePaymentCardPayUnisureViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentCommandCreator commandCreator,
            ISinglePaymentCardPayUnisureChildViewModel childViewModel) : base(analyticsTracker)
        {
            _commandCreator = commandCreator;
            ChildViewModel = childViewModel;
        }

        /// <summary>
        /// Built by the command creator in SetUp, so it stays null until SetUp has run. It reports
        /// the card-pay exit tag when used.
        /// </summary>
        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentCardPayUnisureChildViewModel ChildViewModel { get; }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The page-state report happens at initialization, independently of SetUp, so a page
            // that is shown but never set up is still counted.
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.CardPayUnisurePageTag);
        }

        public override void ViewWillBeCleanedUp()
        {
            // Unsubscribing here pairs with the += in SetUp, so the child's event no longer refers
            // back to this view model once the view is gone. Calling SetUp twice without cleanup
            // would subscribe twice and report every event twice.
            ChildViewModel.UserEvent -= ChildViewModelOnUserEvent;

            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            ExitCommand = _commandCreator.CreateModalExitWithConfirmationCommand(SinglePaymentInAppTags.CardPayUnisureExitActionTag);
            ChildViewModel.UserEvent += ChildViewModelOnUserEvent;
            ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(PaymentTaken));
        }

        /// <summary>
        /// Maps each child event to exactly one card-pay analytics tag. Event values without a case
        /// fall through the switch and are not reported.
        /// </summary>
        private void ChildViewModelOnUserEvent(object sender, SinglePaymentCardPayEventType userEventType)
        {
            switch (userEventType)
            {
                case SinglePaymentCardPayEventType.ErrorCallButtonTap:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureCallUsErrorCallButtonActionTag);
                    break;

                case SinglePaymentCardPayEventType.ErrorCallSection:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureCallUsErrorTag);
                    break;

                case SinglePaymentCardPayEventType.FailedErrorMessage:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureFailedErrorTag);
                    break;

                case SinglePaymentCardPayEventType.InvalidCardDetailsError:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureInvalidCardDetailsErrorTag);
                    break;

                case SinglePaymentCardPayEventType.TapSubmitPayment:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureSubmitPaymentActionTag);
                    break;

                case SinglePaymentCardPayEventType.PaymentDeclinedError:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisurePaymentDeclinedErrorTag);
                    break;

                case SinglePaymentCardPayEventType.CardRefusedError:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureCardRefusedErrorTag);
                    break;

                case SinglePaymentCardPayEventType.CardError:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CardPayUnisureCardErrorTag);
                    break;
            }
        }

        /// <summary>
        /// The string the child passes is ignored. Navigation passes null data, so the completion
        /// page gets no navigation context and reads its payment figures from the session
        /// repository instead.
        /// </summary>
        private Task PaymentTaken(string _)
        {
            SimpleNavigator.NavigateTo<SinglePaymentCompleteUnisureViewModel>(null);
            return Task.CompletedTask;
        }
    }
}
