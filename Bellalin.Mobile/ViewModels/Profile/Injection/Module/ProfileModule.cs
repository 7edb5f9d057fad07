/*
 * Registers the profile area's types with the app container: the address-change behavior, the
 * child view model of each address-change step (search, pick, confirm, success, failure and
 * can't-find), and the paperless preferences operation. Each line maps an interface to the
 * concrete type the container builds when that interface is requested.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Models.ProfileChange;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Preferences;

namespace Bellalin.Mobile.ViewModels.Profile.Injection.Module
{
    /// <summary>
    /// The framework's parts of the profile screens: the address change (its behaviour and the
    /// child view models of its steps) and the paperless preferences.
    /// </summary>
    public class ProfileModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // The search and confirm view models take IProfileChangeBehavior in their
            // constructors, so the container must be able to build it for them.
            container.RegisterType<IProfileChangeBehavior, ProfileChangeBehavior>();
            container.RegisterType<IChangeAddressChildViewModel, ChangeAddressChildViewModel>();
            container.RegisterType<ISelectAddressChildViewModel, SelectAddressChildViewModel>();
            container.RegisterType<IConfirmAddressChildViewModel, ConfirmAddressChildViewModel>();
            container.RegisterType<IUpdateAddressSuccessChildViewModel, UpdateAddressSuccessChildViewModel>();
            container.RegisterType<IUpdateAddressFailureChildViewModel, UpdateAddressFailureChildViewModel>();
            container.RegisterType<ICantFindAddressChildViewModel, CantFindAddressChildViewModel>();
            container.RegisterType<IPaperlessPreferencesOperation, PaperlessPreferencesOperation>();
        }
    }
}
