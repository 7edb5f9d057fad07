/*
 * Drives the push-notification onboarding screen. SetUp records the page view, closes the timed
 * operation for showing notification options, and passes the platform authorization request to the
 * onboarding operation, which also builds the screen's element sections. Both the decline path and
 * the allow/deny response forward the user's choice to that operation's command. Afterwards the
 * screen moves to the navigation hub only when a stored customer record exists; otherwise it stays
 * where it is.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Operations.Notifications;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.BottomNavigation;
using PushRes = SolsaVia.Core.StringResources.AppDynamics.RegistrationOperations;
using AccountTags = SolsaVia.Core.StringResources.Analytics.AccountTags;

namespace SolsaVia.Core.ViewModels.Account
{
    public class PushOnboardingViewModel : BaseSolsaViaElementBasedViewModel
    {
        private readonly IPushOnboardingOperation _pushOnboardingOperation;
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IBasicRepository<Customer> _customerRepository;

        public override string Title => ViewTitleStrings.PushOnboardingTitle;

        public string ImageName => "icon_notification";

        /// <summary>
        /// A new command wrapping DoResponseToNotifications is built on each read of this property,
        /// and its bool argument is the user's answer to the notification dialog.
        /// </summary>
        public IAsyncCommand<bool> ResponseToNotificationsDialogCommand =>
            new NonMvvmCrossAsyncCommand<bool>(DoResponseToNotifications);

        public PushOnboardingViewModel(IPushOnboardingOperation pushOnboardingOperation,
            IDiagnosticsTracker diagnosticsTracker,
            IAnalyticsTracker analyticsTracker,
            IBasicRepository<Customer> customerRepository)
        {
            _pushOnboardingOperation = pushOnboardingOperation;
            _diagnosticsTracker = diagnosticsTracker;
            _analyticsTracker = analyticsTracker;
            _customerRepository = customerRepository;
        }

        /// <summary>
        /// Passes the platform callback that asks for notification permission to the operation; the
        /// page-view and performance events are reported once per call, before that hand-off.
        /// </summary>
        public void SetUp(Action requestNotificationAuthorization)
        {
            _analyticsTracker.ReportAppState(AccountTags.SetupNotificationsPageTag);
            _diagnosticsTracker.GetOperationPerformanceTracker().OperationEnded(PushRes.NotificationsOptionsShown);

            _pushOnboardingOperation.Initialize(requestNotificationAuthorization);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            return _pushOnboardingOperation.CreateElementSections(new PushOnboardingOperationModel
            {
                DontAllowNotifications = DontAllowNotificationsAction
            });
        }

        /// <summary>
        /// Not-now path: records the tap, then sends false to the operation's command, exactly as a
        /// denied dialog would, before trying to navigate onward.
        /// </summary>
        private async Task DontAllowNotificationsAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.SetupNotificationsNotNowTappedTag);
            await _pushOnboardingOperation.ResponseToNotificationsDialogCommand.ExecuteAsync(false);

            await NavigateOnward();
        }

        private async Task DoResponseToNotifications(bool allowNotifications)
        {
            _analyticsTracker.ReportUserAction(AccountTags.SetupNotificationsAllowTappedTag);
            // The allow tap is recorded first for every response, then a second event tells
            // acceptance from denial, e.g. true yields the accepted tag and false the denied tag.
            _analyticsTracker.ReportUserAction(allowNotifications
                    ? AccountTags.SetupNotificationsAppNotificationsAcceptedTag
                    : AccountTags.SetupNotificationsAppNotificationsDeniedTag);

            await _pushOnboardingOperation.ResponseToNotificationsDialogCommand.ExecuteAsync(allowNotifications);

            await NavigateOnward();
        }

        private async Task NavigateOnward()
        {
            // The stored customer decides whether the screen moves on; with none found, no
            // navigation happens and the user remains on this page.
            var customer = await _customerRepository.Get<Customer>();
            if (customer != null)
            {
                SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
            }
        }
    }
}
