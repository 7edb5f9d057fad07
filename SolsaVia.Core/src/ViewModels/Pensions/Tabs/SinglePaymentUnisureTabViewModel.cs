/*
 * Make-payment tab for the Unisure route. It builds a model holding two commands and passes it to
 * the operation resolved under "SinglePaymentUnisureOperation", which turns it into the tab's
 * sections. Both commands only report an analytics user action: one when payment types are tapped
 * and one when the not-accepted alert is confirmed. Title text comes from the injected resources.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources.Analytics;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    public class SinglePaymentUnisureTabViewModel : BaseSolsaViaElementBasedViewModel, ISinglePaymentUnisureTabViewModel
    {
        private readonly ILazyResolver<IElementSectionViewModelOperation<SinglePaymentUnisureOperationModel>> _resolver;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISinglePaymentUnisureResources _resources;

        public override string Title => _resources.MakePaymentTitle;

        /// <summary>
        /// Explicit interface property forwarding both get and set to the base, so there is one
        /// backing list.
        /// </summary>
        IList<ElementSectionViewModel> IPensionTabViewModel.ElementSections
        {
            get => base.ElementSections;
            set => base.ElementSections = value;
        }


        public SinglePaymentUnisureTabViewModel(IAnalyticsTracker analyticsTracker,
            ILazyResolver<IElementSectionViewModelOperation<SinglePaymentUnisureOperationModel>> resolver,
            ISinglePaymentUnisureResources resources)
        {
            _analyticsTracker = analyticsTracker;
            _resolver = resolver;
            _resources = resources;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // A fresh model and fresh commands are created on every build, so sections from an
            // earlier build keep their own command instances. The commands are
            // NonMvvmCrossAsyncCommand wrappers around this class's private methods.
            var operationModel = new SinglePaymentUnisureOperationModel
            {
                PaymentTypesNotAcceptedCommand =
                    new NonMvvmCrossAsyncCommand(PaymentTypesNotAccepted),
                PaymentTypesNotAcceptedAlertConfirmationCommand =
                    new NonMvvmCrossAsyncCommand(PaymentTypesNotAcceptedAlertConfirmation)
            };

            // The operation decides where the two commands are attached; this class only supplies
            // what runs when they fire.
            return _resolver.Resolve("SinglePaymentUnisureOperation").CreateElementSections(operationModel);
        }

        /// <summary>
        /// Only records the tap under PaymentTypesTappedActionTag, with no extra properties, and
        /// returns an already-completed task.
        /// </summary>
        private Task PaymentTypesNotAccepted()
        {
            _analyticsTracker.ReportUserAction(PensionTags.PaymentTypesTappedActionTag);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only records the confirmation under its own tag, so analytics can tell opening the
        /// payment types apart from confirming the alert.
        /// </summary>
        private Task PaymentTypesNotAcceptedAlertConfirmation()
        {
            _analyticsTracker.ReportUserAction(PensionTags.PaymentTypesNotAcceptedAlertConfirmationTappedActionTag);
            return Task.CompletedTask;
        }
    }
}
