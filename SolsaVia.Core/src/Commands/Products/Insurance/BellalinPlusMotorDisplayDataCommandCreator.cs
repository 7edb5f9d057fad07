/*
 * Supplies the actions shown for a Bellalin Plus motor product. View details opens
 * MotorDetailViewModel with a fixed analytics tag through the single-use navigation creator. Call
 * and web management are delegated to shared creators, and every other action yields null, so no
 * command is offered for it.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Products.Detail.Motor;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    public class BellalinPlusMotorDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;

        public BellalinPlusMotorDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, ISingleUseNavigationCommandCreator navigationCommandCreator, IWebNavigationCommandCreator webNavigationCommandCreator)
        {
            _callCommandCreator = callCommandCreator;
            _navigationCommandCreator = navigationCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
        }

        /// <summary>
        /// Opens the same detail screen as the plain motor creator; the two differ only in the
        /// analytics tag they report.
        /// </summary>
        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null)
        {
            return _navigationCommandCreator.CreateProductNavigationCommand<MotorDetailViewModel>(
                product, DisplayDataTags.BellalinPlusMotorViewDetailsActionTag);
        }

        /// <summary>
        /// Group account, contact us, renew and view renew have no command for this product;
        /// callers receive null and must handle it.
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
        /// Passes the phone number and identifier through unchanged to the shared call creator.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        /// <summary>
        /// Hands the identifier to the policy deep-link creator, which builds the web management
        /// command.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }
    }
}
