/*
 * Annuity card commands. View details, contact, renew and view renew return null. Call and web
 * management are handed unchanged to the shared call creator and web navigation creator.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Commands.Products.Retirement
{
    public class AnnuityDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public AnnuityDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null) => null;

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null) => null;

        public IAsyncCommand CreateContactUsCommand(string identifier) => null;

        public IAsyncCommand CreateRenewCommand(string identifier) => null;

        public IAsyncCommand CreateViewRenewCommand(string identifier = null) => null;

        /// <summary>
        /// Phone number and identifier pass straight through to the shared call creator.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier) =>
            _callCommandCreator.CreateCallCommand(phoneNumber, identifier);

        /// <summary>
        /// The identifier is passed as-is to CreatePolicyDeepLinkCommand, which decides the deep
        /// link path.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier) =>
            _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
    }
}
