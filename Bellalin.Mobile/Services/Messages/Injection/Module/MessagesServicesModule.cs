/*
 * Registers MessagesService as the IMessagesService implementation through LazyRegisterInstance.
 * Its one dependency, IHttpServiceClient, is registered in ServicesModule.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;

namespace Bellalin.Mobile.Services.Messages.Injection.Module
{
    public class MessagesServicesModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IMessagesService, MessagesService>();
        }
    }
}
