/*
 * Sends the stored single-payment session to the pension service on a background task and reports
 * the outcome only through events. It reads the session from the shared repository and sets its
 * payment method to BACS. It then posts the session's amount, tax relief, employment status, fund
 * source, approach and non-zero fund allocations. On success the returned request is written back
 * into the session and saved. Callers must have filled the session before calling, because every
 * field is read from it here.
 */
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Sends the payment session's one-off payment to the insurer as a bank transfer; the request
    /// the insurer recorded is kept in the session for the pay and complete screens.
    /// </summary>
    public class SinglePaymentRequestBehavior : ISinglePaymentRequestBehavior
    {
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        private readonly IPensionService _pensionService;
        private readonly IEventBusPublisher _publisher;
        private readonly IMainThreadComponent _mainThread;

        public SinglePaymentRequestBehavior(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService, IEventBusPublisher publisher, IMainThreadComponent mainThread)
        {
            _mainThread = mainThread;
            _sessionRepository = sessionRepository;
            _pensionService = pensionService;
            _publisher = publisher;
        }

        /// <summary>
        /// The Task from Task.Run is discarded, so callers cannot await this method and learn the
        /// result only from the published events.
        /// </summary>
        public void MakeSinglePaymentRequest(string policyNumber) => Task.Run(async () =>
        {
            var session = _sessionRepository.Get<SinglePaymentSession>();
            // The method is written onto the session object, so a successful save later stores it
            // together with the payment request.
            session.PaymentMethod = PaymentMethod.BACS;
            var result = await _pensionService.RequestSinglePayment(policyNumber, new
            {
                session.PaymentAmount,
                PaymentMethod = session.PaymentMethod.ToString(),
                session.TaxReliefAmount,
                session.EmploymentStatus,
                session.FundSource,
                InvestmentApproach = session.InvestmentApproach.ToString(),
                Funds = session.FundAllocations.Where(f => f.SuggestedAllocation > 0).Select(f => new { f.Code, f.SuggestedAllocation })
            }).ConfigureAwait(false);
            // A reply with no bank details counts as a failure even when no error came back, and
            // in that case the session is left unsaved.
            if (result.Error != null || result.ResultData?.BankDetails == null)
            {
                Publish(new SinglePaymentRequestFailureEvent());
                return;
            }

            session.PaymentRequest = result.ResultData;
            _sessionRepository.Update(session);
            Publish(new SinglePaymentRequestSuccessEvent());
        });

        /// <summary>
        /// The request runs on a thread-pool thread through Task.Run, so each event is handed to
        /// the main thread before it is published.
        /// </summary>
        private void Publish<TEvent>(TEvent evt) => _mainThread.RunOnMainThread(() => _publisher.PublishEvent(evt));
    }
}
