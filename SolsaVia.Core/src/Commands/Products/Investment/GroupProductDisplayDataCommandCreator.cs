/*
 * Provides the actions for a group investment product card, declared in a different order from the
 * other creators. Only calling and web management yield commands, each delegating straight to an
 * injected creator. View-details for either products or group accounts, contact-us, renew and
 * view-renew return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Commands.Products.Investment
{
    public class GroupProductDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;
        private readonly ICallCommandCreator _callCommandCreator;

        public GroupProductDisplayDataCommandCreator(IWebNavigationCommandCreator webNavigationCommandCreator, ICallCommandCreator callCommandCreator)
        {
            _webNavigationCommandCreator = webNavigationCommandCreator;
            _callCommandCreator = callCommandCreator;
        }

        /// <summary>
        /// Returns null regardless of the identifier, including when it is left at its null
        /// default.
        /// </summary>
        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            return null;
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            return null;
        }

        /// <summary>
        /// Even the group-account overload returns null here.
        /// </summary>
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

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // Delegates the identifier unchanged to the policy deep-link command creator.
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }

}
