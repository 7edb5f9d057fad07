/*
 * Provides the actions for an income drawdown product. View details opens the drawdown detail view
 * model through the single-use navigation creator, and calls always dial the general number. Web
 * management is delegated to the deep-link creator, and the group-account view, contact-us, renew
 * and view-renew actions return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.Products.Detail.IncomeDrawdown;

namespace SolsaVia.Core.Commands.Products.Retirement
{
    public class IncomeDrawdownDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public IncomeDrawdownDisplayDataCommandCreator(ISingleUseNavigationCommandCreator navigationCommandCreator, ICallCommandCreator callCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _navigationCommandCreator = navigationCommandCreator;
            _callCommandCreator = callCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            // The analyticsTag argument is not forwarded to the navigation command.
            return _navigationCommandCreator.CreateProductNavigationCommand<IncomeDrawdownDetailViewModel>(product);
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.GroupAccount groupAccount, string analyticsTag = null)
        {
            // Returns null for group accounts, as do the three actions that follow.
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
            // The phoneNumber argument is ignored and PhoneNumber.General is always dialled, so a
            // caller passing another number still gets the general line. Only the identifier comes
            // from the caller.
            return _callCommandCreator.CreateCallCommand(PhoneNumber.General, identifier);
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // The identifier passes through unchanged.
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
