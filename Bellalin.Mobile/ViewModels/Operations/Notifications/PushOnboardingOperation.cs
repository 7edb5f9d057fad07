/*
 * Builds a two-section screen, with a heading and body text followed by an allow button and a
 * not-now link, and routes the user's answer to notification registration and a stored flag.
 * Initialize must be given the platform callback before allow is tapped, or the tap does nothing.
 * The platform's answer has to be fed back through the response command, which alone registers and
 * saves the flag. The not-now link runs the model's own delegate instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Notifications;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Authentication;

namespace Bellalin.Mobile.ViewModels.Operations.Notifications
{
    /// <summary>
    /// The push notifications offer: allow asks the platform for the notification permission (the
    /// callback given to Initialize), whose answer comes back through
    /// ResponseToNotificationsDialogCommand; not now declines. Either answer is kept
    /// (UserActivity.NotificationsPermissionShown), so the offer is made once.
    /// </summary>
    public class PushOnboardingOperation : IPushOnboardingOperation
    {
        private readonly INotificationsBehavior _notificationsBehavior;
        private readonly IBasicRepository<UserActivity> _userActivityRepository;
        /// <summary>
        /// This stays null until Initialize sets it, and while it is null the allow button does
        /// nothing.
        /// </summary>
        private Action _requestNotificationAuthorization;

        public PushOnboardingOperation(INotificationsBehavior notificationsBehavior, IBasicRepository<UserActivity> userActivityRepository)
        {
            _notificationsBehavior = notificationsBehavior;
            _userActivityRepository = userActivityRepository;
            // The command is created in the constructor, so it exists before any section is built
            // or any answer arrives.
            ResponseToNotificationsDialogCommand = new NonMvvmCrossAsyncCommand<bool>(Respond);
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IAsyncCommand<bool> ResponseToNotificationsDialogCommand { get; }

        /// <summary>
        /// A second call replaces the earlier callback, and passing null disables the allow button.
        /// </summary>
        public void Initialize(Action requestNotificationAuthorization) => _requestNotificationAuthorization = requestNotificationAuthorization;

        public IList<ElementSectionViewModel> CreateElementSections(PushOnboardingOperationModel model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            // Only the not-now command is built with ExecuteIfNotAlreadyExecuting, while the allow
            // command uses the default execution. Both commands ignore their string argument.
            return new List<ElementSectionViewModel>
            {
                ElementSectionsChildViewModel.CreateSection("PushOnboardingGeneral",
                    new ElementTextViewModel(SecurityOperationStrings.PushOnboardingHeading, ElementTextStyle.Heading1),
                    new ElementTextViewModel(SecurityOperationStrings.PushOnboardingBody, ElementTextStyle.Body)),
                ElementSectionsChildViewModel.CreateSection("PushOnboardingActions",
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => AskForPermission()), CallToActionStyleType.Primary,
                        SecurityOperationStrings.PushOnboardingAllow),
                    new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.DontAllowNotifications(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                        CallToActionStyleType.Link, SecurityOperationStrings.NotNow))
            };
        }

        private Task AskForPermission()
        {
            // Fires the platform request and returns at once; the answer comes later through
            // ResponseToNotificationsDialogCommand, not from this call.
            _requestNotificationAuthorization?.Invoke();
            return Task.CompletedTask;
        }

        private async Task Respond(bool allowNotifications)
        {
            // Registration happens only on true; false skips it but still goes on to record that
            // the offer was shown.
            if (allowNotifications)
                _notificationsBehavior.RegisterUserForNotifications();
            // If nothing has been stored yet, a fresh UserActivity is created, so the first answer
            // is still recorded.
            var userActivity = await _userActivityRepository.Get<UserActivity>() ?? new UserActivity();
            // The flag is set whatever the answer, and then the whole record is written back.
            userActivity.NotificationsPermissionShown = true;
            await _userActivityRepository.Update(userActivity);
        }
    }
}
