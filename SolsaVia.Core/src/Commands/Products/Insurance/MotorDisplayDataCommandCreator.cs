/*
 * Supplies the actions for a motor product. View details opens MotorDetailViewModel with
 * MotorViewDetailsActionTag. Renew and view renew look up the creator named RenewCommandCreator at
 * call time and pass it motor-specific tags; the view variant forwards a secure policy number.
 * Call and web management delegate to shared creators, while group account and contact us return
 * null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Motor;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class MotorDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        /// <summary>
        /// Defers the lookup of the renew creator until a renew command is asked for.
        /// </summary>
        private readonly ILazyResolver _lazyResolver;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public MotorDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, ISingleUseNavigationCommandCreator navigationCommandCreator, ILazyResolver lazyResolver, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _lazyResolver = lazyResolver;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// Shares the detail screen with the Bellalin Plus motor creator but reports a different
        /// analytics tag.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<MotorDetailViewModel>(
                product, DisplayDataTags.MotorViewDetailsActionTag);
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
        /// Resolves the renew creator anew on each call and passes MotorRenewActionTag with the
        /// identifier.
        /// </summary>
        public IAsyncCommand CreateRenewCommand(string identifier)
        {
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            return renewCommandCreator.CreateRenewCommand(DisplayDataTags.MotorRenewActionTag, identifier);
        }

        /// <summary>
        /// Takes the secure policy number, null by default, and passes it unchanged along with
        /// MotorViewRenewActionTag.
        /// </summary>
        public IAsyncCommand CreateViewRenewCommand(string securePolicyNumber = null)
        {
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("RenewCommandCreator");
            return renewCommandCreator.CreateViewRenewCommand(DisplayDataTags.MotorViewRenewActionTag, securePolicyNumber);
        }

        /// <summary>
        /// Call and web management both pass their arguments unchanged to shared creators.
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
