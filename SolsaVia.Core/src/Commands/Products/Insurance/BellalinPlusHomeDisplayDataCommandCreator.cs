/*
 * Supplies the card actions for a home insurance product. View details goes through the single-use
 * navigation creator to the home detail view model. Calling and web management are delegated to
 * their creators with the arguments unchanged, and the group-account view, contact-us, renew and
 * view-renew actions return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Home;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class BellalinPlusHomeDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        /// <summary>
        /// Used by the web-management action only.
        /// </summary>
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public BellalinPlusHomeDisplayDataCommandCreator(
            ICallCommandCreator callCommandCreator,
            ISingleUseNavigationCommandCreator navigationCommandCreator,
            IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            // Whatever analyticsTag is passed, the home view-details tag is the one reported.
            return _navigationCommandCreator.CreateProductNavigationCommand<HomeDetailViewModel>(product, analyticsTag: DisplayDataTags.BellalinPlusHomeViewDetailsActionTag);
        }

        /// <summary>
        /// Returns null for a group account, as do the contact-us, renew and view-renew methods
        /// below.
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

        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            return null;
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            // The phone number and identifier pass through unchanged.
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // The identifier becomes the argument to the policy deep-link command, and no check
            // happens here.
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
