/*
 * Registers QuotesService as the IQuotesService implementation through LazyRegisterInstance. The
 * IHttpServiceClient its constructor takes comes from ServicesModule.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;

namespace Bellalin.Mobile.Services.Quotes.Injection.Module
{
    public class QuotesServicesModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IQuotesService, QuotesService>();
        }
    }
}
