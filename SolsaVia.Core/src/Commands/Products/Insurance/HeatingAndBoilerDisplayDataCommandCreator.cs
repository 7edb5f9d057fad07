/*
 * Supplies the actions for a heating and boiler cover product. View details opens
 * ResponseDetailViewModel tagged with HeatingAndBoilerCoverViewDetailsActionTag, and call and web
 * management are passed to shared creators. The group account, contact us, renew and view renew
 * actions return null, so no command is offered for them.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Response;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class HeatingAndBoilerDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        /// <summary>
        /// Uses INavigationCommandCreator rather than the single-use creator taken by the home,
        /// motor, health and travel creators.
        /// </summary>
        private readonly INavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public HeatingAndBoilerDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, INavigationCommandCreator navigationCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// Hands the product to the navigation creator, which builds the command that opens its
        /// detail screen.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<ResponseDetailViewModel>(
                product, DisplayDataTags.HeatingAndBoilerCoverViewDetailsActionTag);
        }

        /// <summary>
        /// Null signals that this action is not available for this product.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null)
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
        /// Phone number and identifier pass through unchanged to the shared call creator.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
