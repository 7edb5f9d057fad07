/*
 * Builds async commands that open the Norravo dashboard or messages web journeys inside the app.
 * Each public method wraps a private task in a NonMvvmCrossAsyncCommand, so no work runs until the
 * command executes. The task asks the journey behavior for a Uri and hands its AbsoluteUri to the
 * web navigator only when one comes back. The overloads that take a GroupProduct also report an
 * analytics action chosen by the product type, and they report it only after a Uri was obtained,
 * so a journey that yields no Uri is not counted as a tap.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.Web;

namespace SolsaVia.Core.Commands
{
    public class NorravoDisplayDataCommandCreator : INorravoDisplayDataCommandCreator
    {
        /// <summary>
        /// Supplies the dashboard and messages journey Uris; a null result from it means no
        /// navigation happens.
        /// </summary>
        private readonly INorravoWebJourneyBehavior _norravoWebJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public NorravoDisplayDataCommandCreator(INorravoWebJourneyBehavior norravoWebJourneyBehavior, IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _norravoWebJourneyBehavior = norravoWebJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateDashboardCommand()
        {
            // The method group is passed rather than its result, so a fresh journey Uri is
            // requested on every execution instead of once at creation.
            return new NonMvvmCrossAsyncCommand(PerformNorravoDashboardDeepLink);
        }

        public IAsyncCommand CreateDashboardCommand(GroupProduct groupProduct)
        {
            // The lambda captures groupProduct, so the same product instance drives the analytics
            // tag each time this command runs.
            return new NonMvvmCrossAsyncCommand(() => PerformNorravoDashboardDeepLinkForProduct(groupProduct));
        }

        public IAsyncCommand CreateMessagesCommand()
        {
            return new NonMvvmCrossAsyncCommand(PerformNorravoMessagesDeepLink);
        }

        public IAsyncCommand CreateMessagesCommand(GroupProduct groupProduct)
        {
            return new NonMvvmCrossAsyncCommand(() => PerformNorravoMessagesDeepLinkForProduct(groupProduct));
        }

        private async Task PerformNorravoDashboardDeepLink()
        {
            Uri norravoDashboardJourneyUri = await _norravoWebJourneyBehavior.GenerateNorravoDashboardJourney();
            // A null Uri ends the task quietly, with no navigation and no error raised.
            if (norravoDashboardJourneyUri != null)
            {
                _webNavigator.OpenUrlInternally(norravoDashboardJourneyUri.AbsoluteUri);
            }
        }

        private async Task PerformNorravoMessagesDeepLink()
        {
            Uri norravoMessagesJourneyUri = await _norravoWebJourneyBehavior.GenerateNorravoMessagesJourney();
            if (norravoMessagesJourneyUri != null)
            {
                _webNavigator.OpenUrlInternally(norravoMessagesJourneyUri.AbsoluteUri);
            }
        }

        private async Task PerformNorravoDashboardDeepLinkForProduct(GroupProduct groupProduct)
        {
            Uri dashboardJourneyUri = await _norravoWebJourneyBehavior.GenerateNorravoDashboardJourney();
            if (dashboardJourneyUri != null)
            {
                // Reporting sits inside the null check and before navigation, so an action is only
                // sent for a journey that is about to open.
                ReportUserActionForDashboardTapped(groupProduct);
                _webNavigator.OpenUrlInternally(dashboardJourneyUri.AbsoluteUri);
            }
        }

        private async Task PerformNorravoMessagesDeepLinkForProduct(GroupProduct groupProduct)
        {
            Uri messagesJourneyUri = await _norravoWebJourneyBehavior.GenerateNorravoMessagesJourney();
            if (messagesJourneyUri != null)
            {
                ReportUserActionForMessagesTapped(groupProduct);
                _webNavigator.OpenUrlInternally(messagesJourneyUri.AbsoluteUri);
            }
        }

        private void ReportUserActionForDashboardTapped(GroupProduct groupProduct)
        {
            // Comparison is case-insensitive under the invariant culture, so
            // "generalinvestmentaccount" also matches; any other ProductType, including null,
            // reports nothing at all.
            if (string.Equals(groupProduct.ProductType, "GeneralInvestmentAccount", StringComparison.InvariantCultureIgnoreCase))
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.NorravoDashboardGeneralInvestmentActionTag);
            }
            else if(string.Equals(groupProduct.ProductType, "StocksAndSharesISA", StringComparison.InvariantCultureIgnoreCase))
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.NorravoDashboardIsaActionTag);
            }
        }

        /// <summary>
        /// Mirrors the dashboard reporter with the messages tags; the two product-type strings need
        /// to stay in step between these methods.
        /// </summary>
        private void ReportUserActionForMessagesTapped(GroupProduct groupProduct)
        {
            if (string.Equals(groupProduct.ProductType, "GeneralInvestmentAccount", StringComparison.InvariantCultureIgnoreCase))
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.NorravoMessagesGeneralInvestmentActionTag);
            }
            else if (string.Equals(groupProduct.ProductType, "StocksAndSharesISA", StringComparison.InvariantCultureIgnoreCase))
            {
                _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.NorravoMessagesIsaActionTag);
            }
        }
    }
}
