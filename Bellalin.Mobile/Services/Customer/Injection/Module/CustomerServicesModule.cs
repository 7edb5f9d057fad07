using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Customer;

namespace Bellalin.Mobile.Services.Customer.Injection.Module
{
    /// <summary>
    /// The customer's data on the insurer's servers: the service clients and the
    /// retrieval of the customer after login.
    /// </summary>
    public class CustomerServicesModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<ICustomerService, CustomerService>();
            container.LazyRegisterInstance<ICustomerRetrievalBehavior, CustomerRetrievalBehavior>();
        }
    }
}
