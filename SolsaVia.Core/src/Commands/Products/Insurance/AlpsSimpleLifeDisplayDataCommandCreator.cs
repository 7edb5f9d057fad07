/*
 * Maps the actions on a simple life product card to commands. Calls and web management are
 * delegated, argument for argument, to the injected call and web-navigation creators, while
 * view-details, contact-us, renew and view-renew give null. Both collaborators are set once in the
 * constructor and shared by every command it creates.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class AlpsSimpleLifeDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public AlpsSimpleLifeDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// Returns null for either overload, and the analytics tag goes unused.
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

        /// <summary>
        /// Neither the phone number nor the identifier is altered before delegation.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        /// <summary>
        /// Asks the web-navigation creator for a policy deep-link command built from the given
        /// identifier.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
