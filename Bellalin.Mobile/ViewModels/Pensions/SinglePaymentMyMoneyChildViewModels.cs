using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Pension;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    // A MyMoney one-off payment takes the Unisure screens' details and managed allocation as they
    // are (those classes implement the MyMoney interfaces too); what differs is below.

    /// <summary>
    /// The customer's own funds: each one's share is entered here, and the shares must add up to
    /// 100% before the payment goes on.
    /// </summary>
    public class SinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel : SinglePaymentEditFundAllocationUnisureChildViewModel, ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel
    {
        public SinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public event EventHandler<SinglePaymentFundAllocationEventArgs> UserEvent;

        public void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand)
        {
            SetUp(new NonMvvmCrossAsyncCommand(() => continueCommand.ExecuteAsync(null)), null);
            ElementSections[0].ElementCollections[0].Elements.Add(NeedHelp(needHelpCommand == null ? null : new NonMvvmCrossAsyncCommand<string>(s =>
            {
                UserEvent?.Invoke(this, new SinglePaymentFundAllocationEventArgs(SinglePaymentFundAllocationEventType.CallUs));
                return needHelpCommand.ExecuteAsync(s);
            })));
        }
    }

    /// <summary>What the customer is about to pay, as the in-app route's check screen shows it; paid by bank transfer.</summary>
    public class SinglePaymentSubmitMyMoneyChildViewModel : ElementSectionsChildViewModel, ISinglePaymentSubmitMyMoneyChildViewModel
    {
        private readonly ISinglePaymentInAppSubmitOperation _operation;

        public SinglePaymentSubmitMyMoneyChildViewModel(ISinglePaymentInAppSubmitOperation operation)
        {
            _operation = operation;
        }

        public event EventHandler<SinglePaymentSubmitEventType> UserEvent;

        public void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand)
        {
            _operation.Initialize(new SinglePaymentInAppSubmitOperationModel { NextCommand = continueCommand, NeedHelpCommand = needHelpCommand }).GetAwaiter().GetResult();
            ElementSections = new List<ElementSectionViewModel> { CreateSection("Submit", _operation.Elements.ToArray()) };
        }
    }

    /// <summary>The request sent for a bank transfer, and what the insurer answered: its account and the payment's reference.</summary>
    public class SinglePaymentRequestSubmittedMyMoneyChildViewModel : SinglePaymentBacsPayUnisureChildViewModel, ISinglePaymentRequestSubmittedMyMoneyChildViewModel
    {
        public SinglePaymentRequestSubmittedMyMoneyChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService)
            : base(sessionRepository, pensionService)
        {
        }

        public void SetUp(IAsyncCommand<string> doneCommand)
        {
            var session = Session;
            session.PaymentMethod = PaymentMethod.BACS;
            SessionRepository.Update(session);
            SetUp(doneCommand, null);
        }
    }
}
