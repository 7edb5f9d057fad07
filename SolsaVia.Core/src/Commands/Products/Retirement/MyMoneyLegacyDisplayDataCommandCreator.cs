/*
 * Creates the actions for a legacy retirement product card. Calls and web management are the only
 * actions that produce a command, forwarding the caller's arguments to the injected call and
 * web-navigation creators. Both view-details overloads, contact-us, renew and view-renew return
 * null. The two creators are set in the constructor and never replaced.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Commands.Products.Retirement
{
    public class MyMoneyLegacyDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public MyMoneyLegacyDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// No detail screen is opened for this product: null is returned and the analytics tag is
        /// unused.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.GroupAccount groupAccount, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateContactUsCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateRenewCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            return null;
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            // Unlike the income drawdown creator, this one uses the supplied phone number as it
            // stands.
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
