/*
 * Supplies the actions for a home insurance product. View details opens HomeDetailViewModel
 * through the single-use navigation creator. Renew and view renew resolve the creator named
 * RenewCommandCreator from the lazy resolver when they are asked. Each passes it a home-specific
 * analytics tag plus the identifier. Call and web management delegate to shared creators, while
 * group account and contact us return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Home;
using SolsaVia.Core.ViewModels.Products.Detail.Protection;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class HomeDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;
        /// <summary>
        /// Taken in place of a direct dependency, so the renew creator is looked up only when a
        /// renew command is requested.
        /// </summary>
        private readonly ILazyResolver _lazyResolver;

        public HomeDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, ISingleUseNavigationCommandCreator navigationCommandCreator, ILazyResolver lazyResolver, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _lazyResolver = lazyResolver;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<HomeDetailViewModel>(
                product, DisplayDataTags.HomeViewDetailsActionTag);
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
        /// The identifier defaults to null here and is forwarded as it is to the renew creator.
        /// </summary>
        public IAsyncCommand CreateRenewCommand(string identifier = null)
        {
            // Resolved by name on every call; the view-renew method and the motor and travel
            // creators use the same name.
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            return renewCommandCreator.CreateRenewCommand(DisplayDataTags.HomeRenewActionTag, identifier);
        }

        /// <summary>
        /// Differs from CreateRenewCommand only in calling CreateViewRenewCommand with
        /// HomeViewRenewActionTag.
        /// </summary>
        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            return renewCommandCreator.CreateViewRenewCommand(DisplayDataTags.HomeViewRenewActionTag, identifier);
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        /// <summary>
        /// Web management goes through the policy deep-link command for the given identifier.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
