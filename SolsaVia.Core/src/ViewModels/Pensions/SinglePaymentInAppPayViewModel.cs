/*
 * Backs the pay step of the single-payment flow, which shows the payment details and the done and
 * help actions. Almost every bound property forwards to the injected operation, which builds those
 * elements in Initialize. This view model itself only holds the exit command and the progress
 * indicator. ViewIsInitializing reads the policy numbers from navigation data and builds the
 * operation model with the done and need-help commands. Only then does it initialize the
 * operation. Done reports analytics and moves on to the completion screen.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Commands.Pensions;
using Bellalin.Mobile.Presentation.Elements;
using System.Threading.Tasks;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppPayViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// This step number is passed to the progress indicator. The submit screen passes 3, so
        /// this screen sits one step after it.
        /// </summary>
        private const int CurrentStep = 4;
        private readonly ISinglePaymentInAppPayOperation _operation;
        private readonly ISinglePaymentCommandCreator _commandCreator;
        private readonly ISinglePaymentProgressElementCreator _singlePaymentProgressElementCreator;

        /// <summary>
        /// Both properties stay null until ViewIsInitializing assigns them, and their setters are
        /// private.
        /// </summary>
        public IAsyncCommand ExitCommand { get; private set; }
        public ElementProgressIndicatorViewModel ProgressIndicatorViewModel { get; private set; }
        /// <summary>
        /// These properties read through to the operation on each access, so their values are
        /// whatever the operation built during Initialize.
        /// </summary>
        public ElementImageViewModel HeaderImageViewModel => _operation.HeaderImageViewModel;
        public ElementTextViewModel HeaderViewModel => _operation.HeaderViewModel;
        public ElementTextViewModel ThankYouMessageViewModel => _operation.ThankYouMessageViewModel;
        public ElementTextViewModel SubHeaderViewModel => _operation.SubHeaderViewModel;
        public ElementTextWithLeadingImageViewModel StepOneViewModel => _operation.StepOneViewModel;
        public ElementTextWithLeadingImageViewModel StepTwoViewModel => _operation.StepTwoViewModel;
        public ElementDividerViewModel TopDividerViewModel => _operation.TopDividerViewModel;
        public ElementTitleValueWithActionViewModel PaymentAmountViewModel => _operation.PaymentAmountViewModel;
        public ElementDividerViewModel InnerDividerOneViewModel => _operation.InnerDividerOneViewModel;
        public ElementTitleValueWithActionViewModel AccountNameViewModel => _operation.AccountNameViewModel;
        public ElementDividerViewModel InnerDividerTwoViewModel => _operation.InnerDividerTwoViewModel;
        public ElementTitleValueWithActionViewModel PaymentReferenceViewModel => _operation.PaymentReferenceViewModel;
        public ElementDividerViewModel InnerDividerThreeViewModel => _operation.InnerDividerThreeViewModel;
        public ElementTitleValueWithActionViewModel AccountNumberViewModel => _operation.AccountNumberViewModel;
        public ElementDividerViewModel InnerDividerFourViewModel => _operation.InnerDividerFourViewModel;
        public ElementTitleValueWithActionViewModel SortCodeViewModel => _operation.SortCodeViewModel;
        public ElementDividerViewModel BottomDividerViewModel => _operation.BottomDividerViewModel;
        public ElementTextViewModel DisclaimerViewModel => _operation.DisclaimerViewModel;
        public ElementActionViewModel DoneButtonViewModel => _operation.DoneButtonViewModel;
        public ElementActionViewModel NeedHelpButtonViewModel => _operation.NeedHelpButtonViewModel;

        public SinglePaymentInAppPayViewModel(IAnalyticsTracker analyticsTracker,
        ISinglePaymentInAppPayOperation operation,
        ISinglePaymentCommandCreator commandCreator,
        ISinglePaymentProgressElementCreator singlePaymentProgressElementCreator) : base(analyticsTracker)
        {
            _operation = operation;
            _commandCreator = commandCreator;
            _singlePaymentProgressElementCreator = singlePaymentProgressElementCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // The navigation data is expected to carry the PolicyNumber and SecurePolicyNumber
            // that the submit screen encodes when it navigates here. They are used only for the
            // need-help command.
            var navigationData = GetNavigationContext<PolicyNumberNavigationData>();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.PayPageTag);

            // The exit confirmation comes from the shared command creator and is tagged for this
            // screen. The identity-check screen, by contrast, builds its own alert.
            ExitCommand = _commandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.PayExitActionTag);

            var operationModel = new SinglePaymentInAppPayOperationModel
            {
                DoneCommand = new NonMvvmCrossAsyncCommand<string>(PerformDone),
                NeedHelpCommand = _commandCreator.CreateNeedsHelpCommand(navigationData.PolicyNumber, navigationData.SecurePolicyNumber, SinglePaymentInAppTags.PayNeedHelpActionTag)
            };

            // The progress indicator is a separate property, not one of the operation's elements,
            // so the view places it independently.
            ProgressIndicatorViewModel = _singlePaymentProgressElementCreator.CreateProgressIndicatorViewModel(CurrentStep);
            _operation.Initialize(operationModel);
        }

        /// <summary>
        /// The string passed by the done element is discarded.
        /// </summary>
        private Task PerformDone(string _)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.PayNextActionTag);
            // No navigation data is passed, so the completion screen receives no policy numbers
            // from here.
            SimpleNavigator.NavigateTo<SinglePaymentInAppCompleteViewModel>();
            return Task.CompletedTask;
        }
    }
}
