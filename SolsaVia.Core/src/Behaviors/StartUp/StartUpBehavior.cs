/*
 * Chooses the one task the app must handle at start-up, and records each task once it has been
 * handled. GetStartUpRequirement can run an update check first. It then loads the stored user
 * activity, decisions, start-up data, customer and app user activity, and walks a fixed priority
 * chain in which the first matching condition wins. It returns that requirement with an optional
 * context string. The caller reports the handled requirement to CompletedStartUpRequirement, which
 * updates the records the chain reads, so a later call can move on to the next requirement.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.AppReview;
using Bellalin.Mobile.Behaviors.AppUpdate;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Notifications;
using Bellalin.Mobile.Behaviors.StartUp;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Authentication.Login;
using SolsaVia.Core.Models;
using AppStartUpData = Bellalin.Mobile.Models.AppStartUpData;
using AppUserActivity = SolsaVia.Core.Models.AppUserActivity;
using Customer = Bellalin.Mobile.Models.Customer.Customer;
using UserActivity = Bellalin.Mobile.Models.UserActivity;
using UserDecisions = Bellalin.Mobile.Models.UserDecisions;
using Bellalin.Mobile.Application.Support.Date;

namespace SolsaVia.Core.Behaviors.StartUp
{
    public class StartUpBehavior : IAppStartUpBehavior, IStartUpBehavior
    {
        /// <summary>
        /// Minimum gap in calendar days between the first and second MyDrive overlay. It is
        /// compared against a date-only difference, so the time of day is ignored.
        /// </summary>
        private const int MyDriveOverlayDaysGap = 30;

        private readonly INotificationsBehavior _notificationsBehavior;
        private readonly IAppReviewBehavior _appReviewBehavior;
        private readonly IAppUpdateBehavior _appUpdateBehavior;
        private readonly IUserActivityMonitoringBehavior _userActivityMonitoringBehavior;
        private readonly IBasicRepository<UserActivity> _userActivityRepository;
        private readonly IBasicRepository<AppUserActivity> _appUserActivityRepository;
        private readonly IBasicRepository<UserDecisions> _userDecisionRepository;
        private readonly IBasicRepository<AppStartUpData> _appStartUpDataRepository;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IOAuthLoginService _loginService;
        private readonly AppConfiguration _appConfiguration;
        private readonly IMfaBehavior _mfaBehavior;
        private readonly IDateTimeProvider _dateTimeProvider;

        public StartUpBehavior(INotificationsBehavior notificationBehavior,
                               IAppReviewBehavior appReviewBehavior,
                               IUserActivityMonitoringBehavior userActivityMonitoringBehavior,
                               IAppUpdateBehavior appUpdateBehavior,
                               IBasicRepository<UserActivity> userActivityRepository,
                               IBasicRepository<AppUserActivity> appUserActivityRepository,
                               IBasicRepository<UserDecisions> userDecisionRepository,
                               IBasicRepository<AppStartUpData> appStartUpDataRepository,
                               IBasicRepository<Customer> customerRepository,
                               IOAuthLoginService loginService,
                               AppConfiguration appConfiguration,
                               IMfaBehavior mfaBehavior,
                               IDateTimeProvider dateTimeProvider
                               )
        {
            _notificationsBehavior = notificationBehavior;
            _appReviewBehavior = appReviewBehavior;
            _appUpdateBehavior = appUpdateBehavior;
            _userActivityMonitoringBehavior = userActivityMonitoringBehavior;
            _userActivityRepository = userActivityRepository;
            _appUserActivityRepository = appUserActivityRepository;
            _userDecisionRepository = userDecisionRepository;
            _appStartUpDataRepository = appStartUpDataRepository;
            _customerRepository = customerRepository;
            _loginService = loginService;
            _appConfiguration = appConfiguration;
            _mfaBehavior = mfaBehavior;
            _dateTimeProvider = dateTimeProvider;
        }

        public async Task<StartUpRequirementResult> GetStartUpRequirement()
        {
            // Stays None when no branch matches, or when a stored DPA result is neither Forced nor
            // DoRedirect.
            StartUpRequirement startUpRequirement = StartUpRequirement.None;
            string startUpContext = null;

            if (_appConfiguration.AppUpdateEnabled)
            {
                // Awaited before any repository read, so the records below are loaded only after
                // the update check has finished.
                await _appUpdateBehavior.CheckUpdateAvailable(MobileApp.SolsaVia);
            }            

            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();
            UserDecisions userDecisions = await _userDecisionRepository.Get<UserDecisions>();
            AppStartUpData startupData = await _appStartUpDataRepository.Get<AppStartUpData>();
            Customer customer = await _customerRepository.Get<Customer>();
            AppUserActivity appUserActivity = await _appUserActivityRepository.Get<AppUserActivity>();

            // A pending deep link outranks every other requirement, and its URI is returned as the
            // context. Only this branch sets a context; a null start-up record just skips the
            // branch.
            if (startupData != null && startupData.AppStartUpReason != AppStartUpReason.None)
            {
                startUpRequirement = StartUpRequirement.OpenDeepLink;
                startUpContext = startupData.AppStartUpUri;
            }
            else if (_loginService.GetBiometricStatus() == BiometricStatus.SetToAva && userDecisions.BiometricsLoginPreference == BiometricsLoginPreference.NotDecided)
            {
                // Chosen when the biometric status is SetToAva and no login preference has been
                // decided. CompletedStartUpRequirement has no case for this requirement, so it
                // stops being chosen only when the stored preference or the biometric status
                // changes.
                startUpRequirement = StartUpRequirement.PromptForBiometrics;
            }
            else if (await _notificationsBehavior.ShouldPromptUserForNotifications())
            {
                startUpRequirement = StartUpRequirement.RequestNotificationPermission;
            }
            else if (!userActivity.GeneralDataProtectionRegulationShown)
            {
                startUpRequirement = StartUpRequirement.DisplayDataProtectionRegulationStatement;
            }
            else if (userActivity.DpaCheckResult.HasValue)
            {
                // Any stored DPA result blocks every lower-priority check, even a value that
                // matches neither case, which leaves the result as None.
                switch (userActivity.DpaCheckResult.Value)
                {
                    case DpaCheckResult.Forced:
                        // For a forced lock, DpaUnlockResultShowLogout chooses between the logout
                        // and redirect variants of the lock screen.
                        startUpRequirement = userActivity.DpaUnlockResultShowLogout ? StartUpRequirement.DisplayDataProtectionLockDoLogout : StartUpRequirement.DisplayDataProtectionLockDoRedirect;
                        break;
                    case DpaCheckResult.DoRedirect:
                        startUpRequirement = StartUpRequirement.DisplayDataProtectionRedirect;
                        break;
                }
            }
            else if (await _appReviewBehavior.ShouldPromptForReviewAtStartup())
            {
                startUpRequirement = StartUpRequirement.PromptForReview;
            }
            else if (userActivity.UpdateAvailable)
            {
                // No completion case exists for this requirement, so it is returned again while
                // UpdateAvailable stays true and nothing above it matches.
                startUpRequirement = StartUpRequirement.PromptForAppUpdate;
            }
            else if (await ShouldShowMfaActivationPrompt())
            {
                // ShouldShowMfaActivationPrompt may also write to the user activity record while
                // it decides.
                startUpRequirement = StartUpRequirement.PromptForMfa;
            }
            else if (_appConfiguration.FeatureToggles.MyDriveEnabled
                     && customer.IsEligibleForMyDrive()
                     && appUserActivity?.MyDriveOverlayShown == false
                     && userActivity.LoginCount != 1)
            {
                // Reached only when the MyDrive toggle is on, the customer is eligible, the app
                // user activity flag is false (a null record fails the ?. comparison), and the
                // login count is not 1, so the very first login never shows it.
                if (appUserActivity.DateOfFirstMyDriveOverlayShown == null)
                {
                    // Both inner branches return the same requirement.
                    // UpdateDateOfLastMyDriveOverlayShown tells a first showing from a second by
                    // which stored date is still null.
                    startUpRequirement = StartUpRequirement.PromptForSecondMyDriveOverlayNotification;                                        
                }                        
                else if (appUserActivity.DateOfSecondMyDriveOverlayShown == null &&
                         (customer.CurrentUtcDateTime.Date - appUserActivity.DateOfFirstMyDriveOverlayShown?.Date)?.TotalDays >= MyDriveOverlayDaysGap)
                {
                    // Example: first overlay on 1 March and customer date 31 March gives 30 days,
                    // which meets the gap; on 30 March it gives 29 and nothing is chosen.
                    startUpRequirement = StartUpRequirement.PromptForSecondMyDriveOverlayNotification;
                }
            }            
            
            return new StartUpRequirementResult(startUpRequirement, startUpContext);
        }

        public async Task CompletedStartUpRequirement(StartUpRequirement requirement)
        {
            // Requirements without a case here (None, PromptForBiometrics, PromptForAppUpdate,
            // PromptForMfa) leave all stored state unchanged.
            switch (requirement)
            {
                case StartUpRequirement.DisplayDataProtectionRegulationStatement:
                    await UpdateDataProtectionState();
                    break;
                case StartUpRequirement.PromptForReview:
                    await UpdateRatingState();
                    break;
                case StartUpRequirement.RequestNotificationPermission:
                    await UpdateNotificationPermissionState();
                    break;
                case StartUpRequirement.OpenDeepLink:
                    await ClearStartUpReason();
                    break;
                case StartUpRequirement.DisplayDataProtectionLockDoLogout:
                case StartUpRequirement.DisplayDataProtectionLockDoRedirect:
                case StartUpRequirement.DisplayDataProtectionRedirect:
                    // All three DPA screens clear the same stored result, which lets the chain
                    // continue past the DPA check on the next call.
                    await UpdateDpaUnlockedResultState();
                    break;
                case StartUpRequirement.PromptForSecondMyDriveOverlayNotification:
                    await UpdateDateOfLastMyDriveOverlayShown();
                    break;
            }
        }

        private async Task UpdateNotificationPermissionState()
        {
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();

            userActivity.NotificationsPermissionShown = true;

            await _userActivityRepository.Update(userActivity);
        }

        private async Task UpdateDataProtectionState()
        {
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();

            userActivity.GeneralDataProtectionRegulationShown = true;

            await _userActivityRepository.Update(userActivity);
        }

        private async Task UpdateRatingState()
        {
            await _userActivityMonitoringBehavior.IncrementAppReviewPromptCount();
            await _userActivityMonitoringBehavior.ResetConsecutiveEventCounters();
        }

        private async Task UpdateDpaUnlockedResultState()
        {
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();

            // Clearing the result makes the DPA branch fall through; the logout flag is reset
            // along with it.
            userActivity.DpaCheckResult = null;
            userActivity.DpaUnlockResultShowLogout = false;

            await _userActivityRepository.Update(userActivity);
        }

        private async Task ClearStartUpReason()
        {
            // Replaces the stored start-up data with a record whose reason is None, so the
            // deep-link branch stops matching.
            await _appStartUpDataRepository.Update<AppStartUpData>(new AppStartUpData { AppStartUpReason = AppStartUpReason.None, AppStartUpUri = null });
        }
        /// <summary>
        /// Records MyDrive overlay showings in order. The first call stamps the first date; the
        /// second stamps the second date and sets MyDriveOverlayShown, which closes the MyDrive
        /// branch. Later calls change no field but still write the record back. The customer's
        /// CurrentUtcDateTime is used, so these dates share a clock with the 30-day gap check.
        /// </summary>
        private async Task UpdateDateOfLastMyDriveOverlayShown()
        {
            Customer customer = await _customerRepository.Get<Customer>();
            AppUserActivity appUserActivity = await _appUserActivityRepository.Get<AppUserActivity>();

            if (appUserActivity.DateOfFirstMyDriveOverlayShown == null)
            {
                appUserActivity.DateOfFirstMyDriveOverlayShown = customer.CurrentUtcDateTime;
            }
            else if (appUserActivity.DateOfSecondMyDriveOverlayShown == null)
            {
                appUserActivity.DateOfSecondMyDriveOverlayShown = customer.CurrentUtcDateTime;
                appUserActivity.MyDriveOverlayShown = true;
            }

            await _appUserActivityRepository.Update(appUserActivity);
        }
        /// <summary>
        /// Decides the MFA prompt and also runs a cool-down on the stored prompt count. The prompt
        /// is considered only while the toggle is on and the count is at most
        /// MfaActivationPromptLimit. This method never increments the count.
        /// </summary>
        private async Task<bool> ShouldShowMfaActivationPrompt()
        {
            bool result = false;
            UserActivity userActivity = await _userActivityRepository.Get<UserActivity>();

            if (_appConfiguration.FeatureToggles.MfaActivationPromptEnabled && userActivity.MfaActivationPromptCount <= _appConfiguration.MfaActivationPromptLimit)
            {
                var mfaPreferenceResponse = await _mfaBehavior.GetMfaPreference();
                var mfaPreferenceData = mfaPreferenceResponse.ResultData;

                if (mfaPreferenceData != null)
                {
                    // A null preference payload leaves the result false, so an unknown preference
                    // never prompts.
                    result = mfaPreferenceData.Preference != Bellalin.Mobile.Models.Verification.MfaPreference.Active;
                }

                // At the limit the current UTC time is stored as text to start the delay. Example:
                // with limit 3, a count of 3 still gets a prompt decision and stamps the date,
                // while a count of 4 skips the whole block.
                if (userActivity.MfaActivationPromptCount == _appConfiguration.MfaActivationPromptLimit)
                {
                    userActivity.MfaActivationPromptDelayDate = _dateTimeProvider.CurrentDateTimeUtc().ToString();

                    await _userActivityRepository.Update(userActivity);
                }
            }

            // Runs whether or not the prompt block ran, so an expired delay is cleared even when
            // the count is past the limit.
            if (userActivity.MfaActivationPromptDelayDate.IsNotNullOrEmpty())
            {
                var todayDate = _dateTimeProvider.CurrentDateTimeUtc().Date;
                // Both sides are cut to dates, so Days counts calendar days. Example: stamped on
                // the 1st with a 14-day duration, the 15th gives 14 and nothing changes, while the
                // 16th gives 15 and the reset below runs.
                var elapsedDays = todayDate.Subtract(Convert.ToDateTime(userActivity.MfaActivationPromptDelayDate).Date);

                if (elapsedDays.Days > _appConfiguration.MfaActivationPromptDelayDateDaysDuration)
                {
                    // The reset affects later calls only; the result already computed by this call
                    // stays as it is.
                    userActivity.MfaActivationPromptCount = 1;
                    userActivity.MfaActivationPromptDelayDate = string.Empty;

                    await _userActivityRepository.Update(userActivity);
                }
            }

            return result;
        }
    }
}
