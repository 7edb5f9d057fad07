/*
 * Hosts the multi-factor settings child view model and turns its user events into analytics
 * reports and navigation. The constructor builds three commands, each reporting one page state
 * (success, connection error, technical error), and SetUp hands them to the child so it can run
 * the matching one after a refresh. The event subscription lives from ViewIsInitializing to
 * ViewWillBeCleanedUp. Each time the view becomes visible the child is refreshed.
 */
using System.Collections.Generic;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Settings;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Attributes;
using System.Windows.Input;

namespace SolsaVia.Core.ViewModels.Settings
{
    public class MfaSettingsViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// These three commands only report an analytics page state. They reach the child through
        /// SetUp, so they do nothing until SetUp has been called.
        /// </summary>
        ICommand _refreshSuccessCallbackCommand;
        ICommand _refreshConnectionErrorCallbackCommand;
        ICommand _refreshTechnicalErrorCallbackCommand;

        private readonly IMfaResources _mfaResources;
        public string Title => _mfaResources.MfaSettingsTitle;

        public IMfaSettingsChildViewModel ChildViewModel { get; }

        /// <summary>
        /// Built once per instance and reused for every activation navigation. It encodes a journey
        /// type of ChangePhoneNumber into the dictionary passed to the activation start screen.
        /// </summary>
        readonly IDictionary<string, string> _startNavigationData = new MfaActivationStartNavigationData
        {
            JourneyType = MfaJourneyType.ChangePhoneNumber
        }.EncodeIntoDictionary();
            
        public MfaSettingsViewModel(IMfaSettingsChildViewModel childViewModel, IMfaResources mfaResources, IAnalyticsTracker analyticsTracker)
            :base(analyticsTracker)
        {
            _mfaResources = mfaResources;
            ChildViewModel = childViewModel;
            _refreshSuccessCallbackCommand = new NonMvvmCrossCommand(() => AnalyticsTracker.ReportAppState(MfaTags.MfaSettingsSuccessPageTag));
            _refreshConnectionErrorCallbackCommand = new NonMvvmCrossCommand(() => AnalyticsTracker.ReportAppState(MfaTags.MfaSettingsConnectionErrorPageTag));
            _refreshTechnicalErrorCallbackCommand = new NonMvvmCrossCommand(() => AnalyticsTracker.ReportAppState(MfaTags.MfaSettingsTechnicalErrorPageTag));
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Paired with the removal in ViewWillBeCleanedUp. Initialising again without a cleanup
            // in between would add a second handler, and every event would then be reported twice.
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent; 
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();  
            // The refresh task is not awaited, so this method returns before the refresh finishes.
            // The result reaches analytics through the commands handed over in SetUp.
            ChildViewModel.Refresh(false).ConfigureAwait(false);
        }

        public override void ViewIsNoLongerVisible()
        {
            base.ViewIsNoLongerVisible();
            ChildViewModel.ViewIsNoLongerVisible();
        }
            
        public void SetUp() => ChildViewModel.SetUp(_refreshSuccessCallbackCommand, _refreshConnectionErrorCallbackCommand, _refreshTechnicalErrorCallbackCommand);

        /// <summary>
        /// Event types without a case here are ignored. Only activation, deactivation and change of
        /// number navigate; every other listed type only reports a user action.
        /// </summary>
        private void ChildViewModel_OnUserEvent(object sender, MfaSettingsEventArgs e)
        {
            switch (e.Type)
            {
                case MfaSettingsEventType.HowItWorks:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsHowItWorksAction);
                    break;
                case MfaSettingsEventType.OnReconnect:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsConnectionErrorRetryTag);
                    break;
                // Activation goes to the activation start screen with the prebuilt data, so that
                // screen receives the ChangePhoneNumber journey type.
                case MfaSettingsEventType.OnActivate:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsToggleOnTag);
                    SimpleNavigator.NavigateTo<MfaActivationSettingsStartViewModel>(_startNavigationData);
                    break;
                case MfaSettingsEventType.OnDeactivate:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsToggleOffTag);
                    SimpleNavigator.NavigateTo<MfaDeactivationViewModel>();
                    break;
                case MfaSettingsEventType.ChangePhoneNumber:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsChangeNumberAction);
                    SimpleNavigator.NavigateTo<MfaSettingsChangeNumberViewModel>();
                    break;
                case MfaSettingsEventType.TrustThisDeviceTapped:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsTrustThisDeviceAction);
                    break;
                case MfaSettingsEventType.RemoveTrustedDeviceTapped:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsRemoveTrustedDeviceTapped);
                    break;
                case MfaSettingsEventType.RemoveTrustedDeviceNotRecognisedDeviceTapped:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsRemoveOtherDevice);
                    break;
                case MfaSettingsEventType.RemoveTrustedDeviceCurrentDeviceTapped:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsRemoveCurrentDevice);
                    break;
                case MfaSettingsEventType.RemoveTrustedDeviceNotRecognisedDeviceCancelled:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsDoNotRemoveOtherDevice);
                    break;
                case MfaSettingsEventType.RemoveTrustedDeviceCurrentDeviceCancelled:
                    AnalyticsTracker.ReportUserAction(MfaTags.MfaSettingsDoNotRemoveCurrentDevice);
                    break;
            }
        }
    }
}
