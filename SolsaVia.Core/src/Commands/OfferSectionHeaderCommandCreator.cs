/*
 * The command wraps a private method that reports the tap, builds explore navigation data carrying
 * the dashboard prefix tag and navigates, all synchronously.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.ViewModels.Explore;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands
{
    /// <summary>
    /// Builds the see-more-offers command. It opens the explore screen and passes a prefix tag so
    /// later tags are marked as coming from the dashboard.
    /// </summary>
    public class OfferSectionHeaderCommandCreator : IOfferSectionHeaderCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;

        public OfferSectionHeaderCommandCreator(IAnalyticsTracker analyticsTracker, ISimpleNavigator simpleNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _simpleNavigator = simpleNavigator;
        }

        /// <summary>
        /// Each call returns a new command, and nothing is reported or navigated until that command
        /// is executed.
        /// </summary>
        public IAsyncCommand CreateViewOffersCommand() => new NonMvvmCrossAsyncCommand(() => NavigateToOfferPage());

        private Task NavigateToOfferPage()
        {
            // The tap is reported ahead of navigation, so it is recorded before the explore screen
            // is requested.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.DashboardTags.SeeMoreProductsTappedTag);

            // Only the prefix tag is set on the navigation data, which is then encoded into a
            // dictionary for the navigator.
            var navigationData = new ExploreNavigationData {PrefixFormatTag = StringResources.Analytics.ProductCatalogTags.ProductCatalogFromDashboardPrefixFormatTag};
            _simpleNavigator.NavigateTo<ExploreViewModel>(navigationData.EncodeIntoDictionary());

            // Nothing here is awaited, so an already completed task satisfies the asynchronous
            // command.
            return Task.CompletedTask;
        }
    }
}
