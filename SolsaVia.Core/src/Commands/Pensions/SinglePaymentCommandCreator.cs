/*
 * Supplies the commands for the in-app single pension payment screens: leaving the flow with or
 * without a confirmation alert, calling the enquiries line, showing the tax relief tooltip,
 * opening help and editing fund allocation. Each Create method wraps a private Perform method in a
 * new NonMvvmCrossAsyncCommand, capturing analytics tags and other arguments when the command is
 * created. The exit paths share one piece of state, the SinglePaymentSession in the synchronous
 * repository, and remove it before navigating. Some flows finish only when the user taps an action
 * inside a popup, because those alert actions hold further commands built here.
 */
namespace SolsaVia.Core.Commands.Pensions
{
    using System.Threading.Tasks;
    using Bellalin.Mobile.Application.Support.Analytics;
    using Bellalin.Mobile.Application.Support.Async.AsyncCommandExtensions;
    using Bellalin.Mobile.Application.Support.Async.Command;
    using Bellalin.Mobile.Application.Support.Extensions;
    using Bellalin.Mobile.Components.Threading;
    using Bellalin.Mobile.Models.Pension;
    using Bellalin.Mobile.Presentation.Popup;
    using Bellalin.Mobile.Presentation.Popup.ViewModels;
    using Bellalin.Mobile.Repositories;
    using Bellalin.Mobile.ViewModels.Mvx;
    using Bellalin.Mobile.ViewModels.Navigation;
    using Bellalin.Mobile.ViewModels.Resources;
    using Bellalin.Mobile.ViewModels.Resources.Pension;
    using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
    using Bellalin.Mobile.ViewModels.Support.Products.Cards;
    using SolsaVia.Core.ViewModels.Pensions;

    /// <summary>
    /// The SinglePaymentCommandCreator class.
    /// </summary>
    public class SinglePaymentCommandCreator : ISinglePaymentCommandCreator
    {
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly IAnalyticsTracker _analyticsTracker;
        /// <summary>
        /// Used only to move the phone dial onto the main thread in PerformCallUs.
        /// </summary>
        private readonly IMainThreadComponent _mainThreadComponent;
        private readonly IConfirmationDialer _confirmationDialer;
        /// <summary>
        /// Holds the SinglePaymentSession for the flow; this class only ever removes it, and does
        /// so on each exit path.
        /// </summary>
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        private readonly ISinglePaymentInAppCommonResources _resources;
        private readonly ICommonCtaResources _commonCtaResources;

        /// <summary>
        /// Initializes a new instance of the <see cref="SinglePaymentCommandCreator" /> class.
        /// </summary>
        /// <param name="simpleNavigator">The simple navigator.</param>
        /// <param name="simplePopupPresenter">The simple popup presenter.</param>
        /// <param name="analyticsTracker">The analytics tracker.</param>
        /// <param name="mainThreadComponent">The main thread component.</param>
        /// <param name="confirmationDialer">The confirmation dialer.</param>
        /// <param name="sessionRepository">The session repository.</param>
        /// <param name="resources">The resources.</param>
        /// <param name="commonCtaResources">The common resources.</param>
        public SinglePaymentCommandCreator(
            ISimpleNavigator simpleNavigator,
            ISimplePopupPresenter simplePopupPresenter,
            IAnalyticsTracker analyticsTracker,
            IMainThreadComponent mainThreadComponent,
            IConfirmationDialer confirmationDialer,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository,
            ISinglePaymentInAppCommonResources resources,
            ICommonCtaResources commonCtaResources)
        {
            _simpleNavigator = simpleNavigator;
            _simplePopupPresenter = simplePopupPresenter;
            _analyticsTracker = analyticsTracker;
            _mainThreadComponent = mainThreadComponent;
            _confirmationDialer = confirmationDialer;
            _sessionRepository = sessionRepository;
            _resources = resources;
            _commonCtaResources = commonCtaResources;
        }

        /// <inheritdoc />
        public IAsyncCommand<string> CreateExitCommand(string analyticsTag) =>
            new NonMvvmCrossAsyncCommand<string>((_) => PerformExit<PensionViewModel>(analyticsTag));

        /// <inheritdoc />
        public IAsyncCommand CreateExitWithConfirmationCommand(string analyticsTag) =>
            new NonMvvmCrossAsyncCommand(() => PerformExitWithConfirmation<PensionViewModel>(analyticsTag));

        /// <inheritdoc />
        public IAsyncCommand CreateModalExitWithConfirmationCommand(string analyticsTag) =>
            new NonMvvmCrossAsyncCommand(() => PerformExitWithConfirmation<MakePaymentsViewModel>(analyticsTag));

        /// <inheritdoc />
        public IAsyncCommand CreateCallUsCommand(string analyticsTag) =>
            new NonMvvmCrossAsyncCommand(() => PerformCallUs(analyticsTag));

        /// <inheritdoc />
        public IAsyncCommand CreateTaxReliefCommand(string analyticsTag, string learnMoreAnalyticsTag) =>
            new NonMvvmCrossAsyncCommand(() => PerformTaxRelief(analyticsTag, learnMoreAnalyticsTag));

        /// <inheritdoc />
        public IAsyncCommand<string> CreateNeedsHelpCommand(string policyNumber, string securePolicyNumber, string analyticsTag)
        {
            // As with the exit command, the runtime string parameter is ignored; the policy
            // numbers and tag all come from creation time.
            return new NonMvvmCrossAsyncCommand<string>((_) => PerformNeedsHelp(policyNumber, securePolicyNumber, analyticsTag));
        }

        /// <inheritdoc />
        public IAsyncCommand CreateEditFundAllocationCommand(string analyticsTag)
        {
            return new NonMvvmCrossAsyncCommand(() => PerformEditFundAllocation(analyticsTag));
        }

        /// <inheritdoc />
        public IAsyncCommand CreateModalExitCommand() =>
            new NonMvvmCrossAsyncCommand(PerformModalExit);

        /// <summary>
        /// Performs the exit command. 
        /// </summary>
        /// <typeparam name="T">The type to navigate back to.</typeparam>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <returns>Task.</returns>
        private Task PerformExit<T>(string analyticsTag)
            where T : BaseViewModel
        {
            // The steps run in order: report the tag, remove the session, then call
            // NavigateBackToOrNew with T. The session is therefore already removed before
            // navigation starts.
            _analyticsTracker.ReportUserAction(analyticsTag);
            _sessionRepository.Remove<SinglePaymentSession>();
            _simpleNavigator.NavigateBackToOrNew<T>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Performs the exit with confirmation command.
        /// </summary>
        /// <typeparam name="T">The type to navigate back to.</typeparam>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <returns>Task.</returns>
        private Task PerformExitWithConfirmation<T>(string analyticsTag)
            where T : BaseViewModel
        {
            // Nothing is reported or removed here. PerformExit, with its analytics and session
            // removal, runs only if the user taps the positive action. The returned task completes
            // once the alert is requested, not when the user answers.
            _simplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = _resources.QuitAlertTitle,
                Message = _resources.QuitAlertMessage,
                NegativeAction = new System.Tuple<string, IAsyncCommand>(_commonCtaResources.Cancel, null),
                PositiveAction = new System.Tuple<string, IAsyncCommand>(
                    _commonCtaResources.Ok,
                    new NonMvvmCrossAsyncCommand(() => PerformExit<T>(analyticsTag)))
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Performs the call us command. 
        /// </summary>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <returns>Task.</returns>
        private Task PerformCallUs(string analyticsTag)
        {
            // Analytics is reported on the calling thread; only the dial is handed to
            // RunOnMainThread, and this method does not wait for it.
            _analyticsTracker.ReportUserAction(analyticsTag);
            _mainThreadComponent.RunOnMainThread(
                () =>
                {
                    _confirmationDialer.Dial(new ConfirmationDialerCallModel
                    {
                        PhoneNumber = PhoneNumberStrings.UnisureSinglePaymentGeneralEnquiries
                    });
                });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Performs the tax relief tap command. 
        /// </summary>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <param name="learnMoreAnalyticsTag">The learn more analytics tag.</param>
        /// <returns>Task.</returns>
        private Task PerformTaxRelief(string analyticsTag, string learnMoreAnalyticsTag)
        {
            // This tag marks the opening of the tooltip. learnMoreAnalyticsTag is reported
            // separately, and only if the user taps the link.
            _analyticsTracker.ReportUserAction(analyticsTag);

            // Pairs the link text with the command it triggers. ElementLinksViewModel receives
            // this list together with the full description text.
            var learnMoreLink = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, IAsyncCommand>>
            {
                new System.Collections.Generic.KeyValuePair<string, IAsyncCommand>(
                    _resources.TaxReliefToolTipDescriptionLinkText,
                    new NonMvvmCrossAsyncCommand(() => ShowTaxReliefInformation(learnMoreAnalyticsTag)))
            };

            var viewModel = new ElementBasedAlertViewModel
            {
                ElementViewModels = new System.Collections.Generic.List<Bellalin.Mobile.Presentation.Elements.ElementViewModel>
                {
                    new Bellalin.Mobile.Presentation.Elements.ElementTextViewModel(
                        _resources.TaxReliefToolTipTitle,
                        Bellalin.Mobile.Presentation.Elements.ElementTextStyle.FlamingoSmallBold),
                    new Bellalin.Mobile.Presentation.Elements.ElementLinksViewModel(
                        learnMoreLink,
                        _resources.TaxReliefToolTipDescription,
                        midPointLinkingEnabled: true,
                        textStyle: Bellalin.Mobile.Presentation.Elements.ElementTextStyle.MidnightBodyBold)
                },
                NeutralAction = new System.Tuple<string, IAsyncCommand>(_commonCtaResources.Ok, null)
            };

            _simplePopupPresenter.ShowElementBasedAlert(viewModel);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Performs the need help command. 
        /// </summary>
        /// <param name="policyNumber">The policy number.</param>
        /// <param name="securePolicyNumber">The secure policy number.</param>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <returns>Task.</returns>
        private Task PerformNeedsHelp(string policyNumber, string securePolicyNumber, string analyticsTag)
        {
            _analyticsTracker.ReportUserAction(analyticsTag);
            // Both policy numbers reach the help page only through the dictionary produced by
            // EncodeIntoDictionary.
            var navigationData = new Bellalin.Mobile.ViewModels.Navigation.Data.PolicyNumberNavigationData
            {
                PolicyNumber = policyNumber,
                SecurePolicyNumber = securePolicyNumber
            };
            var parameters = navigationData.EncodeIntoDictionary();
            _simpleNavigator.NavigateTo<HelpPensionSinglePaymentViewModel>(parameters);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Redirects to the tax relief information page.
        /// </summary>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <returns>Task.</returns>
        private Task ShowTaxReliefInformation(string analyticsTag)
        {
            // Runs from the link inside the tooltip. The element-based alert is dismissed first,
            // and only then is the information page opened.
            _analyticsTracker.ReportUserAction(analyticsTag);
            _simplePopupPresenter.DismissElementBasedAlert();
            _simpleNavigator.NavigateTo<TaxReliefInformationViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Redirects to the edit fund allocation page.
        /// </summary>
        /// <param name="analyticsTag">The analytics tag.</param>
        /// <returns>Task.</returns>
        private Task PerformEditFundAllocation(string analyticsTag)
        {
            _analyticsTracker.ReportUserAction(analyticsTag);
            // Only reports the tag and navigates; the session is left untouched, so the flow
            // continues.
            _simpleNavigator.NavigateTo<SinglePaymentInAppEditFundAllocationViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Performs the modal exit command. 
        /// </summary>
        /// <returns>Task.</returns>
        private Task PerformModalExit()
        {
            // Does the same removal and navigation as PerformExit<MakePaymentsViewModel>, but
            // reports no analytics action.
            _sessionRepository.Remove<SinglePaymentSession>();
            _simpleNavigator.NavigateBackToOrNew<MakePaymentsViewModel>();

            return Task.CompletedTask;
        }
    }
}
