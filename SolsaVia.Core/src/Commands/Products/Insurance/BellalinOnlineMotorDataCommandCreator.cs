/*
 * Creates the card actions for an online motor policy. Viewing details navigates to the motor
 * detail view model with a fixed dashboard tag. Renew and view-renew look up a named renew command
 * creator through the lazy resolver each time they are called, and web management is handed to the
 * canary creator. Contact-us, call and the group-account view-details action return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources.Analytics.Products;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class BellalinOnlineMotorDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICanaryDisplayDataCommandCreator _canaryDisplayDataCommandCreator;
        private readonly INavigationCommandCreator _navigationCommandCreator;
        /// <summary>
        /// Used in place of constructor injection for the renew creator, which is resolved by its
        /// registration name on each renew call.
        /// </summary>
        private readonly ILazyResolver _lazyResolver;

        public BellalinOnlineMotorDataCommandCreator(ICanaryDisplayDataCommandCreator canaryDisplayDataCommandCreator, INavigationCommandCreator navigationCommandCreator, ILazyResolver lazyResolver)
        {
            _canaryDisplayDataCommandCreator = canaryDisplayDataCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _lazyResolver = lazyResolver;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            // The analyticsTag argument is ignored, and the card-tapped dashboard tag is always
            // sent.
            return _navigationCommandCreator.CreateProductNavigationCommand<BellalinOnlineMotorDetailViewModel>(product, analyticsTag: DashboardTags.BellalinOnlineCardTapped);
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
            // The name must match the renew creator's registration, and the identifier is passed
            // on as the policy number.
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("BellalinOnlineRenewCommandCreator");
            return renewCommandCreator.CreateRenewCommand(BellalinOnlineTags.DashboardMotorCardRenewTappedTag, identifier);
        }

        public IAsyncCommand CreateViewRenewCommand(string identifier)
        {
            var renewCommandCreator = _lazyResolver.Resolve<IRenewCommandCreator>("BellalinOnlineRenewCommandCreator");
            return renewCommandCreator.CreateViewRenewCommand(BellalinOnlineTags.DashboardMotorCardViewRenewalTappedTag, identifier);
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // The identifier is not used, and the canary creator receives the motor view-details
            // tag in its place.
            return _canaryDisplayDataCommandCreator.CreateWebManagementCommand(DisplayDataTags.CanaryMotorViewDetailsActionTag);
        }
    }
}
