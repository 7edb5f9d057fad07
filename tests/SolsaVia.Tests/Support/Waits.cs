using System.Linq;
using AndroidHost;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;

namespace SolsaVia.Tests.Support
{
    public static class Waits
    {
        /// <summary>Looks at the screen again, as a user waits for the cards to fill in, until the
        /// products sync has stored the details of every product the customer may see.</summary>
        public static void UntilProductsLoaded(HostRunner runner)
        {
            for (var look = 0; look < 60; look++)
            {
                runner.Run("screen");
                var customer = AppContainerProxy.Instance.GetInstance<IBasicRepository<Customer>>().Get<Customer>().Result;
                if (customer?.Products != null && customer.Products.All(p => p.IsLoadingCompleted || p.IsDpaLocked(customer.CustomerDpaLevel)))
                    return;
            }
        }

        /// <summary>After a sign-in, declines the prompts that come with it, as a user in a hurry
        /// does: fingerprint login on a first sign-in, then two-step verification where it is off.</summary>
        public static void PastSignInPrompts(HostRunner runner)
        {
            if (runner.Host.TopActivity?.GetType().Name == "SetupBiometricsView")
                runner.Run("tap \"Not now\"");
            if (runner.Host.TopActivity?.GetType().Name == "MfaActivationPromptView")
                runner.Run("tap \"Set up later\"");
        }
    }
}
