/*
 * Supplies the actions for a travel product. View details opens TravelDetailViewModel with
 * TravelViewDetailsActionTag. Both renew actions resolve the creator named RenewCommandCreator at
 * call time and ask it for a view-renew command. They differ only in the analytics tag,
 * TravelRenewActionTag or TravelViewRenewActionTag. Call and web management delegate to shared
 * creators, while group account and contact us return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Travel;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class TravelDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;
        /// <summary>
        /// The resolver lets the renew creator be fetched only when a renew command is needed.
        /// </summary>
        private readonly ILazyResolver _lazyResolver;

        /// <summary>
        /// Constructor order differs from the home and motor creators: the lazy resolver comes
        /// last.
        /// </summary>
        public TravelDisplayDataCommandCreator(
            ICallCommandCreator callCommandCreator, 
            ISingleUseNavigationCommandCreator navigationCommandCreator, 
            IWebNavigationCommandCreator webNavigationCommandCreator,
            ILazyResolver lazyResolver)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
            _lazyResolver = lazyResolver;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<TravelDetailViewModel>(product,
                DisplayDataTags.TravelViewDetailsActionTag);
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
        /// Resolves the renew creator by name on each call and passes TravelRenewActionTag with the
        /// identifier.
        /// </summary>
        public IAsyncCommand CreateRenewCommand(string identifier)
        {
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            return renewCommandCreator.CreateViewRenewCommand(DisplayDataTags.TravelRenewActionTag, identifier);
        }

        /// <summary>
        /// The secure policy number defaults to null and is passed through unchanged.
        /// </summary>
        public IAsyncCommand CreateViewRenewCommand(string securePolicyNumber = null)
        {
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            return renewCommandCreator.CreateViewRenewCommand(DisplayDataTags.TravelViewRenewActionTag,
                securePolicyNumber);
        }

        /// <summary>
        /// Call and web management pass their arguments unchanged to the shared creators.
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
