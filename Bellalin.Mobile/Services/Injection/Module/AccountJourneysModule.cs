/*
 * Registers with the container the behaviours and screen operations for registration, password and
 * username recovery, the app-update notice and embedded HTML pages. Only the registration
 * behaviour uses LazyRegisterInstance; every other entry uses RegisterType.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Authentication.Recovery;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Behaviors.Authentication.Registration;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Html;
using Bellalin.Mobile.ViewModels.Operations.Recovery;

namespace Bellalin.Mobile.Services.Injection.Module
{
    /// <summary>
    /// Getting into an account without signing in: registration, password and username recovery,
    /// the notices that stop a sign-in, and the bundled pages (terms of use, privacy notice) shown
    /// on the way.
    /// </summary>
    public class AccountJourneysModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<IEmbeddedHtmlOperation, EmbeddedHtmlOperation>();

            container.LazyRegisterInstance<IUserRegistrationBehavior, UserRegistrationBehavior>();
            container.RegisterType<IFastTrackRegistrationOperation, FastTrackRegistrationOperation>();
            container.RegisterType<ICreateAccountOperation, CreateAccountOperation>();
            container.RegisterType<IRegistrationSetUpOperation, RegistrationSetUpOperation>();
            container.RegisterType<IRegistrationTellUsAboutYourselfOperation, RegistrationTellUsAboutYourselfOperation>();
            // Registered under the operation's own RegistrationName, as are the other
            // element-section operations below, so several implementations of one
            // IElementSectionViewModelOperation type can be told apart by name.
            container.RegisterType<IElementSectionViewModelOperation<RegistrationOperationModel>, RegistrationFindYourPolicyOperation>(
                RegistrationFindYourPolicyOperation.RegistrationName);

            // The app-update notice's resources and its named element-section operation are
            // registered as a pair.
            container.RegisterType<IAppUpdateRequiredResources, AppUpdateRequiredResources>();
            container.RegisterType<IElementSectionViewModelOperation<AppUpdateRequiredOperationModel>, AppUpdateRequiredOperation>(AppUpdateRequiredOperation.RegistrationName);

            // Password recovery's event behaviour and the credentials recovery behaviour come
            // first, then the details and reset steps.
            container.RegisterType<IPasswordRecoveryEventBehavior, PasswordRecoveryEventBehavior>();
            container.RegisterType<ICredentialsRecoveryBehavior, CredentialsRecoveryBehavior>();
            container.RegisterType<IPasswordRecoveryDetailsOperation, PasswordRecoveryDetailsOperation>();
            container.RegisterType<IPasswordRecoveryResetOperation, PasswordRecoveryResetOperation>();
            // Three different recovery screens share
            // IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>, and only their
            // names distinguish them, so each RegistrationName must stay distinct.
            container.RegisterType<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>, PasswordRecoveryEmailOperation>(PasswordRecoveryEmailOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>, UsernameRecoveryDetailsOperation>(UsernameRecoveryDetailsOperation.RegistrationName);
            container.RegisterType<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>, UsernameRecoveryReminderOperation>(UsernameRecoveryReminderOperation.RegistrationName);
        }
    }
}
