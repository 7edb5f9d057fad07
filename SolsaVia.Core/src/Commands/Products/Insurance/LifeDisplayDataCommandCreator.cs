/*
 * Supplies the actions for a life product. View details opens ProtectionDetailViewModel with
 * LifeViewDetailsActionTag through INavigationCommandCreator. Call and web management forward
 * their arguments to shared creators. The group account, contact us, renew and view renew actions
 * return null, so no such command exists for life products.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Protection;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class LifeDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        /// <summary>
        /// This is the plain navigation creator, as in the heating and boiler creator, not the
        /// single-use one.
        /// </summary>
        private readonly INavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public LifeDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, INavigationCommandCreator navigationCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// Opens the protection detail screen for the given product.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<ProtectionDetailViewModel>(
                product, DisplayDataTags.LifeViewDetailsActionTag);
        }

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateContactUsCommand(string identifier)
        {
            return null;
        }

        /// <summary>
        /// Renew is not offered for life products; null is returned, and no renew creator is
        /// resolved.
        /// </summary>
        public IAsyncCommand CreateRenewCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            return null;
        }

        /// <summary>
        /// Phone number and identifier pass through unchanged.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        /// <summary>
        /// The identifier selects the policy for the deep-link command.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
