using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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

        /// <summary>Signs in from the first start as a user does (ben's one-time code from the server's
        /// log), past the prompts that follow, and waits for the home cards.</summary>
        public static void SignIn(HostRunner runner, StringWriter serverLog, string username, string password)
        {
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            runner.Run("type Username " + username);
            runner.Run("type Password " + password);
            runner.Run("tap \"Log in\"");
            if (username == "ben.okafor")
            {
                runner.Run("type \"Verification code\" " + Regex.Match(serverLog.ToString(), @"one-time code (\d{6})").Groups[1].Value);
                runner.Run("tap Submit");
            }
            PastSignInPrompts(runner);
            UntilProductsLoaded(runner);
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
