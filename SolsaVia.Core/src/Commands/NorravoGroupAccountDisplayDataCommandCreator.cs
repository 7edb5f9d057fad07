/*
 * Adapts the display-data command interface for Norravo group accounts, building only the commands
 * that apply to them and returning null for the rest. Group-account details navigate to
 * GroupAccountDetailViewModel through the single-use navigation creator, calls use the
 * group-account detail call command, and web management reuses the Norravo dashboard command.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.Products.Detail.GroupAccounts;

namespace SolsaVia.Core.Commands
{
    public class NorravoGroupAccountDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly INorravoDisplayDataCommandCreator _norravoDisplayDataCommandCreator;
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;

        public NorravoGroupAccountDisplayDataCommandCreator(INorravoDisplayDataCommandCreator norravoDisplayDataCommandCreator,
            ICallCommandCreator callCommandCreator, ISingleUseNavigationCommandCreator navigationCommandCreator)
        {
            _norravoDisplayDataCommandCreator = norravoDisplayDataCommandCreator;
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            // Plain Product details give null here; only the GroupAccount overload builds a
            // navigation command.
            return null;
        }

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null)
        {
            // The analytics tag, which may be null, goes straight to the navigation command
            // creator together with the account.
            return _navigationCommandCreator.CreateGroupAccountNavigationCommand<GroupAccountDetailViewModel>(groupAccount, analyticsTag);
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
            return _callCommandCreator.CreateCallGroupAccountDetailCommand();
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            // Uses the parameterless dashboard overload, so web management from here reports no
            // product-type analytics action.
            return _norravoDisplayDataCommandCreator.CreateDashboardCommand();
        }
    }
}
