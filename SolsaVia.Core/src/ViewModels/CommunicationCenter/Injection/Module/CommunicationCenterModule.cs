/*
 * Registers the communication-centre message action pieces with the app container. These are a
 * lazily created factory for action command creators and five IMessageActionCommandCreator
 * implementations.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;

namespace SolsaVia.Core.ViewModels.CommunicationCenter.Injection.Module
{
    public class CommunicationCenterModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // The factory is registered lazily as an instance, so it is built on first resolve
            // rather than at registration time.
            container.LazyRegisterInstance<ICommunicationCenterMessageActionCommandCreatorFactory, CommunicationCenterMessageActionCommandCreatorFactory>();
            // Each creator shares the same interface and is told apart by a string key equal to
            // its class name. The five registrations can live side by side without replacing one
            // another.
            container.RegisterType<IMessageActionCommandCreator, MessageActionWebUnauthenticatedCommandCreator>("MessageActionWebUnauthenticatedCommandCreator");
            container.RegisterType<IMessageActionCommandCreator, MessageActionWebAuthenticatedCommandCreator>("MessageActionWebAuthenticatedCommandCreator");
            container.RegisterType<IMessageActionCommandCreator, MessageActionAppJourneyCommandCreator>("MessageActionAppJourneyCommandCreator");
            container.RegisterType<IMessageActionCommandCreator, MessageActionWebDataExchangeCommandCreator>("MessageActionWebDataExchangeCommandCreator");
            container.RegisterType<IMessageActionCommandCreator, MessageActionAppPhoneDialerCommandCreator>("MessageActionAppPhoneDialerCommandCreator");
        }
    }
}
