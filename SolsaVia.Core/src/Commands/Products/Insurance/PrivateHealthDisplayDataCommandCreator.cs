/*
 * Supplies the actions for a private health insurance product. View details opens
 * PrivateHealthInsuranceDetailViewModel tagged with PrivateMedicalInsuranceViewDetailsActionTag.
 * The call action always builds a command for PhoneNumber.Chat, and web management goes through
 * the policy deep-link creator. Group account, contact us, renew and view renew return null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Health;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class PrivateHealthDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public PrivateHealthDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, ISingleUseNavigationCommandCreator navigationCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// Passes the product to the single-use navigation creator, which builds the detail
        /// command.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<PrivateHealthInsuranceDetailViewModel>(product,
                DisplayDataTags.PrivateMedicalInsuranceViewDetailsActionTag);
        }

        /// <summary>
        /// Null means there is no command for this action on private health products.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null)
        {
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

        /// <summary>
        /// Whatever number is supplied, the command is built for PhoneNumber.Chat with the given
        /// identifier.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(PhoneNumber.Chat, identifier);
        }

        /// <summary>
        /// The identifier passes unchanged to the deep-link command.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
