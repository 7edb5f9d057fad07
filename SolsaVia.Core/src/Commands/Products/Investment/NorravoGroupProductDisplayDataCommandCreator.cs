/*
 * Implements the group product actions by composition. Dashboard and messages commands come from
 * the Norravo creator, while web management and calls go to the shared web-navigation and call
 * creators. Each method is a single forwarding call with no state of its own, so every command's
 * behaviour is set by the collaborator it reaches.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Products.Investment;

namespace SolsaVia.Core.Commands.Products.Investment
{
    /// <summary>
    /// Adds the Norravo dashboard and messages actions, delegated to the Norravo creator, on
    /// top of the shared web and call actions.
    /// </summary>
    public class NorravoGroupProductDisplayDataCommandCreator : INorravoGroupProductDisplayDataCommandCreator
    {
        private readonly INorravoDisplayDataCommandCreator _norravoDisplayDataCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;
        private readonly ICallCommandCreator _callCommandCreator;

        public NorravoGroupProductDisplayDataCommandCreator(
            INorravoDisplayDataCommandCreator norravoDisplayDataCommandCreator,
            IWebNavigationCommandCreator webNavigationCommandCreator,
            ICallCommandCreator callCommandCreator)
        {
            _norravoDisplayDataCommandCreator = norravoDisplayDataCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
            _callCommandCreator = callCommandCreator;
        }

        /// <summary>
        /// Delegates entirely, so any null handling for the product belongs to the Norravo
        /// creator.
        /// </summary>
        public IAsyncCommand CreateDashboardCommand(GroupProduct product)
        {
            return _norravoDisplayDataCommandCreator.CreateDashboardCommand(product);
        }

        /// <summary>
        /// Like the dashboard action, passes the group product through to the Norravo creator
        /// unchanged.
        /// </summary>
        public IAsyncCommand CreateMessagesCommand(GroupProduct product)
        {
            return _norravoDisplayDataCommandCreator.CreateMessagesCommand(product);
        }

        public IAsyncCommand CreateWebManagementCommand(string policyNumber)
        {
            // Here the identifier is a policy number, given unchanged to the deep-link command.
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(policyNumber);
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string policyNumber)
        {
            // The policy number travels with the phone number, so the call creator receives both.
            return _callCommandCreator.CreateCallCommand(phoneNumber, policyNumber);
        }
    }
}
