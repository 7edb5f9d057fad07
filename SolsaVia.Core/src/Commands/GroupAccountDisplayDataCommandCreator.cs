/*
 * Supplies display-data commands for group accounts by delegating to three other command creators.
 * Group-account details navigate to GroupAccountDetailViewModel, calls use the group-account call
 * command, and web management uses a policy deep link for the given identifier. The
 * product-details, contact-us, renew and view-renew entries return null, so callers get no command
 * for them.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.Products.Detail.GroupAccounts;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands
{
    public class GroupAccountDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public GroupAccountDisplayDataCommandCreator(
            ICallCommandCreator callCommandCreator,
            ISingleUseNavigationCommandCreator navigationCommandCreator,
            IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null)
        {
            // The analytics tag sent is always the fixed investment-portfolio view-details tag.
            return _navigationCommandCreator.CreateGroupAccountNavigationCommand<GroupAccountDetailViewModel>(groupAccount, StringResources.Analytics.DisplayDataTags.InvestmentPortfolioViewDetailsActionTag);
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
            // The command is built without the phone number or identifier; the call target comes
            // from the call command creator.
            return _callCommandCreator.CreateCallGroupAccountDetailCommand();
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // The identifier is forwarded unchanged to the policy deep-link command.
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
