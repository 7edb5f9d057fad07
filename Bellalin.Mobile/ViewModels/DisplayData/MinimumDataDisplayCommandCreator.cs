/*
 * Implements the product card command set by delegating to three narrower creators: web navigation
 * for details, renewal and management, and the contact us and call creators for the rest. Each web
 * command here is the same policy deep link, so details, renew and manage all open one page.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Commands of cards shown with minimum data (products the app cannot show in full): they lead
    /// to the website (the policy's page, where it is viewed and renewed) or to contacting the
    /// insurer.
    /// </summary>
    public class MinimumDataDisplayCommandCreator : IDisplayDataCommandCreator
    {
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;
        private readonly IContactUsCommandCreator _contactUsCommandCreator;
        private readonly ICallCommandCreator _callCommandCreator;

        public MinimumDataDisplayCommandCreator(IWebNavigationCommandCreator webNavigationCommandCreator,
            IContactUsCommandCreator contactUsCommandCreator,
            ICallCommandCreator callCommandCreator)
        {
            _webNavigationCommandCreator = webNavigationCommandCreator;
            _contactUsCommandCreator = contactUsCommandCreator;
            _callCommandCreator = callCommandCreator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null) =>
            product == null ? null : _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(product.PolicyNumber);

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null) =>
            throw new NotSupportedException("Minimum data cards are for products, not group accounts.");

        public IAsyncCommand CreateContactUsCommand(string identifier) => _contactUsCommandCreator.CreateContactUsCommand(identifier);

        /// <summary>
        /// Renew opens the same deep link as details, with the identifier passed as the policy
        /// number.
        /// </summary>
        public IAsyncCommand CreateRenewCommand(string identifier) => _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);

        public IAsyncCommand CreateViewRenewCommand(string identifier = null) =>
            identifier == null ? null : _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);

        /// <summary>
        /// The identifier is passed through as the call's policy number.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier) => _callCommandCreator.CreateCallCommand(phoneNumber, identifier);

        public IAsyncCommand CreateWebManagementCommand(string identifier) => _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
    }
}
