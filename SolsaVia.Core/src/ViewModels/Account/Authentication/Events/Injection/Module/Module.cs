/*
 * Registers CustomerRetrievalEventPopupDelegate with the app container as the implementation
 * resolved for ICustomerRetrievalEventPopupDelegate, so whatever asks for that interface receives
 * this class.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;

namespace SolsaVia.Core.ViewModels.Account.Authentication.Events.Injection.Module
{
    public class Module : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<ICustomerRetrievalEventPopupDelegate, CustomerRetrievalEventPopupDelegate>();
        }
    }
}
