/*
 * Drives the in-app single-payment completion page by handing its content to an operation object.
 * Each displayed element property reads straight from the operation, which is filled in when
 * ViewIsInitializing passes it a model holding a payment-details command and a done command.
 * Initialization also reports the completed page with payment figures from the stored session. The
 * payment-details command reports its tap and opens an alert built from the operation's
 * payment-details elements, with a single dismiss button.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Presentation;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppCompleteViewModel : BaseSolsaViaViewModel
    {
        private readonly ISinglePaymentInAppCompleteOperation _operation;
        private readonly ICommonCtaResources _commonCtaResources;
        private readonly ISinglePaymentCommandCreator _commandCreator;
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;

        /// <summary>
        /// These getters return whatever the operation holds when they are read, so their values
        /// depend on _operation.Initialize having run in ViewIsInitializing.
        /// </summary>
        public ElementImageViewModel HeaderImageViewModel => _operation.HeaderImageViewModel;
        public ElementTextViewModel HeaderViewModel => _operation.HeaderViewModel;
        public ElementTextViewModel ThankYouMessageViewModel => _operation.ThankYouMessageViewModel;
        public ElementTextViewModel EmailConfirmationViewModel => _operation.EmailConfirmationViewModel;
        public ElementTextViewModel PaymentTimeDisclaimerViewModel => _operation.PaymentTimeDisclaimerViewModel;
        public ElementLinksViewModel MakePaymentLinkViewModel => _operation.MakePaymentLinkViewModel;
        public ElementActionViewModel DoneActionViewModel => _operation.DoneActionViewModel;

        public SinglePaymentInAppCompleteViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentInAppCompleteOperation operation,
            ICommonCtaResources commonCtaResources,
            ISinglePaymentCommandCreator commandCreator,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository) : base(analyticsTracker)
        {
            _operation = operation;
            _commonCtaResources = commonCtaResources;
            _commandCreator = commandCreator;
            _sessionRepository = sessionRepository;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Reporting runs before the operation is built and initialized, so the page-state
            // event is sent even if initialization later throws.
            ReportSinglePayment();
            // The operation receives both commands through this model. The done command comes from
            // the command creator with the completion done tag, and the details command is bound
            // to PerformPaymentDetails here.
            var model = new SinglePaymentInAppCompleteOperationModel
            {
                PaymentDetailsCommand = new NonMvvmCrossAsyncCommand(PerformPaymentDetails),
                DoneCommand = _commandCreator.CreateExitCommand(SinglePaymentInAppTags.CompleteDoneActionTag)
            };
            _operation.Initialize(model);
        }

        /// <summary>
        /// Uses the same context as the Unisure completion page. Gross is PaymentAmount plus
        /// TaxReliefAmount and net is PaymentAmount, so a payment of 150 with relief of 30 gives a
        /// gross of 180 and a net of 150. A null fund source or employment status becomes an empty
        /// string, and a missing session would throw on field access.
        /// </summary>
        private void ReportSinglePayment()
        {
            var sessionData = _sessionRepository.Get<SinglePaymentSession>();
            var context = new Dictionary<string, object>
            {
                {SinglePaymentInAppTags.GrossLumpSumContextKey, $"{sessionData.PaymentAmount + sessionData.TaxReliefAmount}"},
                {SinglePaymentInAppTags.NetLumpSumContextKey, $"{sessionData.PaymentAmount}"},
                {SinglePaymentInAppTags.FundSourceContextKey, $"{sessionData.FundSource ?? ""}"},
                {SinglePaymentInAppTags.EmploymentStatusContextKey, $"{sessionData.EmploymentStatus ?? ""}"}
            };
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.CompletePageTag, context);
        }

        private Task PerformPaymentDetails()
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CompletePaymentDetailsActionTag);
            // The alert shows the operation's payment-details elements as they stand at tap time.
            // The dismiss button carries a null command, so nothing in this class runs when the
            // alert is dismissed.
            var viewModel = new ElementBasedAlertViewModel
            {
                ElementViewModels = _operation.PaymentDetailsElements,
                NeutralAction = new System.Tuple<string, IAsyncCommand>(_commonCtaResources.Dismiss, null)
            };
            SimplePopupPresenter.ShowElementBasedAlert(viewModel);
            // The popup is shown synchronously, so the method returns an already-completed task.
            return Task.CompletedTask;
        }
    }
}
