/*
 * Answers whether strong biometrics can be used from the BiometricManager's status. A login runs
 * by publishing a start event that carries a fresh callback for the screen to attach to its
 * prompt. The task Authenticate returns belongs to that callback and completes only when the
 * prompt succeeds or ends with an error, after the matching event has been published. Each
 * Authenticate call creates its own callback, so separate logins do not share an outcome.
 */
using System.Threading.Tasks;
using AndroidX.Biometric;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Components.Droid;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.Components.Biometrics.Droid
{
    /// <summary>What the device's BiometricManager answers for strong biometrics; Authenticate
    /// publishes BiometricStartEvent for the screen to show the prompt, whose callback publishes
    /// the outcome (BiometricSucceededEvent or BiometricErrorEvent).</summary>
    public class DroidBiometricsBehavior : IBiometricsBehavior
    {
        private readonly IEventBusPublisher _eventPublisher;

        public DroidBiometricsBehavior(IEventBusPublisher eventPublisher = null)
        {
            _eventPublisher = eventPublisher;
        }

        private static int CanAuthenticate()
            => BiometricManager.From(AndroidApp.Context).CanAuthenticate(BiometricManager.Authenticators.BiometricStrong);

        public bool IsBiometricsAvailable => CanAuthenticate() == BiometricManager.BiometricSuccess;

        /// <summary>
        /// Hardware counts as present when biometrics work or when the sensor exists but nothing is
        /// enrolled; any other status, such as no hardware, gives false.
        /// </summary>
        public bool IsBiometricHardwarePresent
        {
            get
            {
                var status = CanAuthenticate();
                return status == BiometricManager.BiometricSuccess || status == BiometricManager.BiometricErrorNoneEnrolled;
            }
        }

        public Task<bool> Authenticate()
        {
            // Returns false without a publisher, since no screen could be told to show the prompt,
            // and also when strong biometrics are not usable.
            if (_eventPublisher == null || !IsBiometricsAvailable)
                return Task.FromResult(false);
            var callback = new PromptCallback(_eventPublisher);
            _eventPublisher.PublishEvent(new BiometricStartEvent(callback));
            return callback.Outcome.Task;
        }

        /// <summary>A finger that does not match leaves the prompt up (OnAuthenticationFailed); a
        /// match or an error ends it.</summary>
        private sealed class PromptCallback : BiometricPrompt.AuthenticationCallback
        {
            private readonly IEventBusPublisher _eventPublisher;

            public PromptCallback(IEventBusPublisher eventPublisher)
            {
                _eventPublisher = eventPublisher;
            }

            /// <summary>
            /// Continuations of whoever awaits Authenticate run asynchronously, not inline inside
            /// the prompt's callback.
            /// </summary>
            public TaskCompletionSource<bool> Outcome { get; } = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
            {
                _eventPublisher.PublishEvent(new BiometricSucceededEvent());
                // TrySetResult is used so that a later callback on the same prompt does not throw
                // on an already completed task.
                Outcome.TrySetResult(true);
            }

            public override void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
            {
                // The integer code is cast to BiometricError as it is; a code with no named member
                // keeps its number.
                _eventPublisher.PublishEvent(new BiometricErrorEvent((BiometricError)errorCode, errString?.ToString()));
                Outcome.TrySetResult(false);
            }
        }
    }

    /// <summary>Texts about Android's biometric method (fingerprint).</summary>
    public class DroidBiometricsResources : IBiometricsResources
    {
        public string HeaderText => "Log in with your fingerprint";
        public string ImageName => "ic_fingerprint";
        public string Method => "fingerprint";
        public string MethodTitle => "Fingerprint";
        public string TagName => "Fingerprint";
        public string BiometricsDisabledMessage => "Fingerprint login has been turned off. You can turn it on again in Settings.";
        public string BiometricsSetupAlteredMessage => "The fingerprints on this device have changed, so fingerprint login has been turned off. You can turn it on again in Settings.";
    }
}
