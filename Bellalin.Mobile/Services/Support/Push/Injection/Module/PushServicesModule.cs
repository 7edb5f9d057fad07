/*
 * Registers DpaNotificationEventProcessor as the IDpaNotificationEventProcessor through
 * LazyRegisterInstance. The processor's constructor takes an ICustomerService, which it uses to
 * read the customer again after a selfie-unlock push is tapped.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Models.Events.Notifications;

namespace Bellalin.Mobile.Services.Support.Push.Injection.Module
{
    /// <summary>
    /// What handles typed pushes: the selfie-unlock push's processor.
    /// </summary>
    public class PushServicesModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<IDpaNotificationEventProcessor, DpaNotificationEventProcessor>();
        }
    }
}
