/*
 * Registers OffersService as the IOffersService implementation through LazyRegisterInstance. The
 * IHttpServiceClient its constructor takes comes from ServicesModule.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;

namespace Bellalin.Mobile.Services.Offers.Injection.Module
{
    public class OffersServicesModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IOffersService, OffersService>();
        }
    }
}
