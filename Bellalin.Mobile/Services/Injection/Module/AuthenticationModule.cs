/*
 * Registers everything sign-in and signed-in security need with the app container, each
 * implementation against the interface its callers resolve. Services and behaviours go through
 * LazyRegisterInstance, while screen operations and child view models go through RegisterType.
 * Operations that share IElementSectionViewModelOperation<T> are told apart by their model type
 * and by a registration name constant kept on each operation class, so a lookup must use that same
 * constant.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Services.Account;
using Bellalin.Mobile.Services.Authentication.Verification;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Settings;
using Bellalin.Mobile.ViewModels.Support;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Notifications;

namespace Bellalin.Mobile.Services.Injection.Module
{
    /// <summary>
    /// Sign-in: the account and two-step verification behaviours (one each: they hold the sign-in
    /// in progress), the login and code screens' operations, and the session's end at logout.
    /// </summary>
    public class AuthenticationModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IMfaService, MfaService>();
            container.LazyRegisterInstance<IOAuthAccountBehavior, OAuthAccountBehavior>();
            container.LazyRegisterInstance<IMfaBehavior, MfaBehavior>();

            // The login operation has one registration with no name, so it is keyed by
            // ILoginOperation alone.
            container.RegisterType<ILoginOperation, LoginOperation>();
            container.RegisterType<IElementSectionViewModelOperation<MfaVerifyLoginOperationModel>, MfaVerifyLoginOperation>(
                MfaVerifyLoginOperation.RegistrationName);

            // nameof keys the background behaviour by its class name, so renaming
            // OAuthSessionBackgroundBehavior changes the name it is registered under.
            container.RegisterType<IBackgroundBehavior, OAuthSessionBackgroundBehavior>(nameof(OAuthSessionBackgroundBehavior));

            // Signed-in security: the settings screens' alerts and operations.
            container.RegisterType<IMfaAlerts, MfaAlerts>();
            // Biometrics setup and the MFA activation, deactivation and help steps follow one
            // pattern: the operation's model type picks the generic interface, and the operation's
            // RegistrationName constant names the registration.
            container.RegisterType<IElementSectionViewModelOperation<SetupBiometricsOperationModel>, SetupBiometricsOperation>(
                SetupBiometricsOperation.RegistrationName);
            container.RegisterType<IPushOnboardingOperation, PushOnboardingOperation>();
            container.RegisterType<IElementSectionViewModelOperation<MfaActivationPromptOperationModel>, MfaActivationPromptOperation>(
                MfaActivationPromptOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<MfaActivationStartOperationModel>, MfaActivationStartOperation>(
                MfaActivationStartOperation.RegistrationName);
            // One class, MfaFactorVerifyOperation, serves both the activation and the deactivation
            // verify steps: it is registered twice, against two model types and two registration
            // names, so each step reaches it through its own key.
            container.RegisterType<IElementSectionViewModelOperation<MfaActivationVerifyOperationModel>, MfaFactorVerifyOperation>(
                MfaFactorVerifyOperation.ActivationRegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<MfaDeactivationVerifyOperationModel>, MfaFactorVerifyOperation>(
                MfaFactorVerifyOperation.DeactivationRegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<MfaActivationCompleteOperationModel>, MfaActivationCompleteOperation>(
                MfaActivationCompleteOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<MfaDeactivationOperationModel>, MfaDeactivationOperation>(
                MfaDeactivationOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<MfaHelpOperationModel>, MfaHelpOperation>(MfaHelpOperation.RegistrationName);
            container.RegisterType<IMfaSettingsChildViewModel, MfaSettingsChildViewModel>();
            container.RegisterType<IMfaSettingsChangeNumberChildViewModel, MfaSettingsChangeNumberChildViewModel>();
            container.RegisterType<IToggleBiometricsChildViewModel, ToggleBiometricsChildViewModel>();
            // The account service uses LazyRegisterInstance like the services at the top, while
            // the account-deletion view models around it use RegisterType.
            container.LazyRegisterInstance<IAccountService, AccountService>();
            container.RegisterType<IDeviceManagementOperation, DeviceManagementOperation>();
            container.RegisterType<IDeleteAccountOverviewChildViewModel, DeleteAccountOverviewChildViewModel>();
            container.RegisterType<IDeleteAccountChildViewModel, DeleteAccountChildViewModel>();
            container.RegisterType<IDeleteAccountSuccessChildViewModel, DeleteAccountSuccessChildViewModel>();
        }
    }
}
