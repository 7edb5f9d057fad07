/*
 * Builds the actions for an investment bond card. View details navigates, through the single-use
 * navigation creator, to the bond detail view model for the given product. Calling and web
 * management are delegated unchanged, and the group-account view, contact-us, renew and view-renew
 * actions give null. The three collaborators are injected once and kept readonly.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.Products.Detail.InvestmentBond;

namespace SolsaVia.Core.Commands.Products.Investment
{
    public class InvestmentBondDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public InvestmentBondDisplayDataCommandCreator(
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
            // No analytics tag is forwarded here, so the analyticsTag argument has no effect.
            return _navigationCommandCreator.CreateProductNavigationCommand<InvestmentBondDetailViewModel>(product);
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.GroupAccount groupAccount, string analyticsTag = null)
        {
            // Returns null for group accounts, as do the contact-us, renew and view-renew actions.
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
            // The caller's phone number is passed through, not replaced.
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // The identifier is used as the policy deep-link argument as it stands.
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
