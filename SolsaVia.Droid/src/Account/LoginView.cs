/*
 * Runs the login screen: element-based content from the view model, a toolbar with developer
 * options, and a biometric sign-in prompt driven by event-bus messages. While the activity is
 * resumed it listens for start, success and error events. A start event shows the system
 * BiometricPrompt with the callback handler the event carries. Error events map the error code to
 * an alert, and some of those alerts run DisableBiometricsCommand when OK is chosen. Subscriptions
 * are made in OnResume and disposed in OnPause, so events published while the screen is paused are
 * not handled here.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Components.Biometrics.Droid;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using AndroidX.Biometric;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;
using Bellalin.Mobile.ViewModels.Mvx;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Configuration;
using Bellalin.Mobile.Configuration;
using SolsaVia.Core.Developer;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class LoginView : ElementBasedView<LoginViewModel>, IDialogInterfaceOnClickListener
    {
        /// <summary>
        /// Both messages read the resources through ?., so they are null when the field is null.
        /// </summary>
        private string BiometricsDisabledMessage => _biometricResources?.BiometricsDisabledMessage;
        private string SetupBiometricsAlteredMessage => _biometricResources?.BiometricsSetupAlteredMessage;

        /// <summary>
        /// Disposing a token ends its event-bus subscription; all three tokens are replaced on
        /// every OnResume.
        /// </summary>
        private IDisposable _biometricStartEventSubscriptionToken;
        private IDisposable _biometricSuccessEventSubscriptionToken;
        private IDisposable _biometricErrorEventSubscriptionToken;

        private IBiometricsResources _biometricResources;

        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.screen_login;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {

            var toolbarId = Resource.Id.toolbar;

            // Keys are menu titles and values are operation type names; Dictionary.Add throws on a
            // repeated key, so each title must stay unique.
            var toolbarItems = new Dictionary<string, string>();
            toolbarItems.Add("Change Environment", nameof(EnvironmentConfigurationChangeOperation));
            toolbarItems.Add("Change Feature Toggles", nameof(SolsaViaFeatureToggleConfigurationChangeOperation));
            toolbarItems.Add("MyDrive", nameof(MyDriveOperation));
            toolbarItems.Add("MyDrive Config", nameof(MyDriveConfigurationOperation));
            toolbarItems.Add("Set Standalone Responses", nameof(StandaloneApiSelectionOperation));
            toolbarItems.Add("Set Standalone Mix", nameof(StandaloneMixSelectionOperation));
            toolbarItems.Add("Push Simulation", nameof(PushSimulationOperation));

            return AddDeveloperModeOptionsToToolbar(toolbarId, toolbarItems);
        }

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // The result is only read by the alert message properties, which tolerate a null
            // field.
            AppContainerProxy.Instance.TryGetInstance(out _biometricResources);
            
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_primary);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_secondary);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Subscribing here, with disposal in OnPause, limits biometric handling to the time
            // this screen is in the foreground.
            var eventBus = AppContainerProxy.Instance.GetInstance<IEventBus>();
            _biometricStartEventSubscriptionToken = eventBus.Connect<BiometricStartEvent>(OnBiometricStartEvent);
            _biometricSuccessEventSubscriptionToken = eventBus.Connect<BiometricSucceededEvent>(OnBiometricSucceededEvent);
            _biometricErrorEventSubscriptionToken = eventBus.Connect<BiometricErrorEvent>(OnBiometricErrorEvent);

            // Not awaited, so the refresh runs alongside the rest of resume.
            AppViewModel.RefreshCommand.ExecuteAsync().ConfigureAwait(false);
        }

        protected override void OnPause()
        {
            base.OnPause();
            _biometricStartEventSubscriptionToken.Dispose();
            _biometricSuccessEventSubscriptionToken.Dispose();
            _biometricErrorEventSubscriptionToken.Dispose();
        }

        private void OnBiometricStartEvent(BiometricStartEvent e)
        {
            // Drops the start subscription first, so a repeated start event during the same resume
            // cannot open a second prompt.
            _biometricStartEventSubscriptionToken.TryDispose();

            var biometricPromptInfo = new BiometricPrompt.PromptInfo.Builder()
                .SetTitle(AccountStrings.BiometricsDialogTitleAndroid)
                .SetSubtitle(AccountStrings.BiometricsDialogSubtitleAndroid)
                .SetNegativeButtonText(AccountStrings.BiometricsDialogDismissButtonAndroid)
                .Build();

            // The prompt reports its result to the callback handler supplied by the event, not to
            // this activity.
            var biometricPrompt = new BiometricPrompt(this, e.CallbackHandler);

            // Authenticate is posted to the UI thread, so it runs there whichever thread published
            // the event.
            RunOnUiThread(() => biometricPrompt
                .Authenticate(biometricPromptInfo));
        }

        private void OnBiometricSucceededEvent(BiometricSucceededEvent e)
        {
            // Success and error share this cleanup, so after either outcome neither event is
            // handled again until the next OnResume.
            _biometricSuccessEventSubscriptionToken.TryDispose();
            _biometricErrorEventSubscriptionToken.TryDispose();
        }

        private void OnBiometricErrorEvent(BiometricErrorEvent e)
        {
            _biometricSuccessEventSubscriptionToken.TryDispose();
            _biometricErrorEventSubscriptionToken.TryDispose();

            // For example, pressing the dialog's dismiss button gives NegativeButton and takes the
            // cancel path. Lockout or LockoutPermanent shows the disabled alert, and
            // KeyPermanentlyInvalidated shows the altered dialog. Any other code shows the plain
            // error alert.
            switch (e.ErrorCode)
            {
                case BiometricError.NegativeButton:
                case BiometricError.UserCanceled:
                    HandleBiometricsCanceled();
                    break;
                case BiometricError.Lockout:
                case BiometricError.LockoutPermanent:
                    ShowLockedOutAlert();
                    break;
                case BiometricError.KeyPermanentlyInvalidated:
                    ShowBiometricsAlteredDialog();
                    break;
                default:
                    ShowBiometricsErrorDialog();
                    break;
            }
        }

        private void ShowLockedOutAlert()
        {
            // Choosing OK runs the app view model's DisableBiometricsCommand.
            ViewModel.SimplePopupPresenter
                .ShowAlert(new AlertViewModel
                {
                    Message = BiometricsDisabledMessage,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        CommonStrings.Ok,
                        AppViewModel.DisableBiometricsCommand)
                });
        }

        private void ShowBiometricsAlteredDialog()
        {
            ViewModel.SimplePopupPresenter
                .ShowAlert(new AlertViewModel
                {
                    Message = SetupBiometricsAlteredMessage,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        CommonStrings.Ok,
                        AppViewModel.DisableBiometricsCommand)
                });
        }

        private void ShowBiometricsErrorDialog()
        {
            // No command is attached to OK here, so nothing runs when it is chosen.
            ViewModel.SimplePopupPresenter
                .ShowAlert(new AlertViewModel
                {
                    Message = BiometricsDisabledMessage,
                    NeutralAction = new Tuple<string, IAsyncCommand>(
                        CommonStrings.Ok,
                        null)
                });
        }

        private void HandleBiometricsCanceled()
        {

        }

        /// <summary>
        /// Every dialog click routed through IDialogInterfaceOnClickListener goes to the same
        /// cancel handling, whichever button was pressed.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            HandleBiometricsCanceled();
        }
    }
}
