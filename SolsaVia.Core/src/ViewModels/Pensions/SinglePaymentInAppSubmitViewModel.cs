/*
 * Backs the submit step of the single-payment flow. On initialization it stores the policy
 * navigation data and builds the operation model with info, tax-relief, next and help commands. It
 * then forms Elements as the progress indicator followed by the operation's own elements. Next
 * shows a progress popup and subscribes to success and failure events on the event bus, and only
 * after that asks the request behavior to make the payment request. Either handler dismisses the
 * progress and disposes both subscriptions. Success then navigates to the pay screen; failure
 * shows an error alert.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using System;
using System.Reactive.Disposables;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.Application.Support.Async.Command;
using SolsaVia.Core.Commands.Pensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using System.Collections.Generic;
using SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppSubmitViewModel : BaseSolsaViaViewModel
    {
        private const int CurrentStep = 3;
        /// <summary>
        /// This is kept as a field because PerformNext and the success handler read it after
        /// ViewIsInitializing has set it.
        /// </summary>
        private PolicyNumberNavigationData _navigationData;
        /// <summary>
        /// A fresh set is created for each submission and holds both event subscriptions, so a
        /// single Dispose on either outcome removes both.
        /// </summary>
        private CompositeDisposable _eventBusSubscriptions;
        private readonly ISinglePaymentRequestBehavior _singlePaymentRequestBehavior;
        private readonly ISinglePaymentInAppSubmitOperation _singlePaymentInAppSubmitOperation;
        private readonly ISinglePaymentInAppSubmitResources _resources;
        private readonly ICommonCtaResources _commonCtaResources;
        private readonly ISinglePaymentCommandCreator _singlePaymentCommandCreator;
        private readonly ISinglePaymentProgressElementCreator _singlePaymentProgressElementCreator;
        private readonly IEventBus _eventBus;

        public IList<ElementViewModel> Elements { get; private set; }
        public IAsyncCommand ExitCommand { get; private set; }

        public SinglePaymentInAppSubmitViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentRequestBehavior singlePaymentRequestBehavior,
            ISinglePaymentInAppSubmitOperation singlePaymentInAppSubmitOperation,
            ISinglePaymentInAppSubmitResources singlePaymentInAppSubmitResources,
            ICommonCtaResources commonCtaResources,
            ISinglePaymentCommandCreator singlePaymentCommandCreator,
            ISinglePaymentProgressElementCreator singlePaymentProgressElementCreator,
            IEventBus eventBus) : base(analyticsTracker)
        {
            _singlePaymentInAppSubmitOperation = singlePaymentInAppSubmitOperation;
            _singlePaymentRequestBehavior = singlePaymentRequestBehavior;
            _resources = singlePaymentInAppSubmitResources;
            _commonCtaResources = commonCtaResources;
            _singlePaymentCommandCreator = singlePaymentCommandCreator;
            _singlePaymentProgressElementCreator = singlePaymentProgressElementCreator;
            _eventBus = eventBus;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _navigationData = GetNavigationContext<PolicyNumberNavigationData>();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.SubmitPageTag);

            ExitCommand = _singlePaymentCommandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.SubmitExitActionTag);

            var operationModel = new SinglePaymentInAppSubmitOperationModel
            {
                NetInfoCommand = new NonMvvmCrossAsyncCommand(PerformNetInfo),
                TaxReliefInfoCommand = _singlePaymentCommandCreator.CreateTaxReliefCommand(SinglePaymentInAppTags.SubmitTaxReliefActionTag, SinglePaymentInAppTags.SubmitTaxReliefLearnMoreActionTag),
                NextCommand = new NonMvvmCrossAsyncCommand<string>(PerformNext),
                NeedHelpCommand = _singlePaymentCommandCreator.CreateNeedsHelpCommand(_navigationData.PolicyNumber, _navigationData.SecurePolicyNumber, SinglePaymentInAppTags.SubmitNeedHelpActionTag),
            };

            _singlePaymentInAppSubmitOperation.Initialize(operationModel);

            // The progress indicator is inserted first, so it comes before every element the
            // operation supplies.
            var elements = new List<ElementViewModel>{
                _singlePaymentProgressElementCreator.CreateProgressIndicatorViewModel(CurrentStep)
            };
            // The operation's elements are appended after the indicator, in the operation's own
            // order.
            elements.TryAddRange(_singlePaymentInAppSubmitOperation.Elements);
            Elements = elements;
        }

        /// <summary>
        /// Shows the Net tooltip. Its OK label comes from the injected common resources, unlike the
        /// failure alert, which uses CommonStrings.
        /// </summary>
        private Task PerformNetInfo()
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.SubmitNetActionTag);

            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = _resources.NetToolTipTitle,
                Message = _resources.NetToolTipDescription,
                NeutralAction = new Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            });

            return Task.CompletedTask;
        }

        private Task PerformNext(string _)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.SubmitNextActionTag);

            // The progress popup stays up until one of the two event handlers dismisses it.
            SimplePopupPresenter.ShowProgress(_resources.SubmittingPaymentFormText);

            // The subscriptions are made before the request is sent, so an event raised during or
            // right after MakeSinglePaymentRequest still reaches a handler.
            _eventBusSubscriptions = new CompositeDisposable();
            _eventBus.Connect<SinglePaymentRequestSuccessEvent>(HandleSinglePaymentRequestSuccessEvent).DisposeWith(_eventBusSubscriptions);
            _eventBus.Connect<SinglePaymentRequestFailureEvent>(HandleSinglePaymentRequestFailureEvent).DisposeWith(_eventBusSubscriptions);

            // Only PolicyNumber goes into the request. SecurePolicyNumber is just carried forward
            // to the next screen.
            _singlePaymentRequestBehavior.MakeSinglePaymentRequest(_navigationData.PolicyNumber);

            return Task.CompletedTask;
        }

        private void HandleSinglePaymentRequestSuccessEvent(SinglePaymentRequestSuccessEvent singlePaymentRequestSuccessEvent)
        {
            SimplePopupPresenter.DismissProgress();

            // Disposing the composite removes both handlers, so a later event of either type is no
            // longer handled by this view model.
            _eventBusSubscriptions.Dispose();

            // The navigation data is rebuilt with both policy numbers and encoded into a
            // dictionary. This is what the pay screen reads back through GetNavigationContext.
            var dict = new PolicyNumberNavigationData { PolicyNumber = _navigationData.PolicyNumber, SecurePolicyNumber = _navigationData.SecurePolicyNumber }
                     .EncodeIntoDictionary();

            SimpleNavigator.NavigateTo<SinglePaymentInAppPayViewModel>(dict);
        }

        private void HandleSinglePaymentRequestFailureEvent(SinglePaymentRequestFailureEvent singlePaymentRequestFailureEvent)
        {
            SimplePopupPresenter.DismissProgress();

            // The failure handler disposes the subscriptions in the same way as the success
            // handler.
            _eventBusSubscriptions.Dispose();

            // The user stays on the submit screen after closing this alert. Tapping Next again
            // subscribes afresh and resends the request.
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = _resources.ApiFailureTitle,
                Message = _resources.ApiFailureMessage,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });
        }

    }
}
