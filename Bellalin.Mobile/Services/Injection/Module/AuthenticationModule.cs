using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Login;
using Bellalin.Mobile.Services.Authentication.Verification;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;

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

            container.RegisterType<ILoginOperation, LoginOperation>();
            container.RegisterType<IElementSectionViewModelOperation<MfaVerifyLoginOperationModel>, MfaVerifyLoginOperation>(
                MfaVerifyLoginOperation.RegistrationName);

            container.RegisterType<IBackgroundBehavior, OAuthSessionBackgroundBehavior>(nameof(OAuthSessionBackgroundBehavior));
        }
    }
}
