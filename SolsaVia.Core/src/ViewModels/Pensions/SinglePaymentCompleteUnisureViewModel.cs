/*
 * Runs the completion page of the Unisure single-payment flow. On initialization it reads the
 * stored payment session and reports the completed page together with the payment figures. SetUp
 * gives the child view model a close command, which reports the done action and then runs the
 * modal exit. SetUp must come before any close tap, because CloseTapped awaits ExitCommand and
 * only SetUp creates it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentCompleteUnisureViewModel : BaseSolsaViaViewModel
    {
        private readonly ISinglePaymentCommandCreator _commandCreator;
        /// <summary>
        /// Supplies the single-payment session saved by earlier steps; this page only reads it.
        /// </summary>
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;

        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentCompleteUnisureChildViewModel ChildViewModel { get; }

        public SinglePaymentCompleteUnisureViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentCompleteUnisureChildViewModel childViewModel,
            ISinglePaymentCommandCreator commandCreator,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _commandCreator = commandCreator;
            _sessionRepository = sessionRepository;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            ReportSinglePayment();
        }

        public void SetUp()
        {
            ExitCommand = _commandCreator.CreateModalExitCommand();
            ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(CloseTapped));
        }

        /// <summary>
        /// The done tag is reported before the exit is awaited, so it is sent even if the exit
        /// command later throws.
        /// </summary>
        private async Task CloseTapped(string _)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.CompleteDoneActionTag); 
            await ExitCommand.ExecuteAsync();
        }

        /// <summary>
        /// Builds the analytics context from the session. Gross is PaymentAmount plus
        /// TaxReliefAmount and net is PaymentAmount, so a payment of 80 with relief of 20 reports a
        /// gross of 100 and a net of 80. A null fund source or employment status is sent as an
        /// empty string. The session must already be stored, since reading fields of a null result
        /// would throw.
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
    }
}
