/*
 * Maps IDeceasedCustomerChildViewModel to DeceasedCustomerChildViewModel in the app container when
 * the module registers.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;

namespace Bellalin.Mobile.ViewModels.Support.Injection.Module
{
    /// <summary>
    /// The framework's parts of the support screens: the bereavement page.
    /// </summary>
    public class SupportModule : IModule
    {
        /// <summary>
        /// injectionConfiguration is not read, so registration is the same whether or not one is
        /// passed.
        /// </summary>
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.RegisterType<IDeceasedCustomerChildViewModel, DeceasedCustomerChildViewModel>();
        }
    }
}
