/*
 * Terms of use screen that shows the same HTML file and title as the standard terms screen. It
 * differs only in the page tag it reports, so analytics can tell the two apart.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Html;
using Bellalin.Mobile.Components.Environment;
using SolsaVia.Core.StringResources;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Terms
{
    public class UpfrontTermsOfUseViewModel :  BaseTermsOfUseViewModel
    {
        /// <summary>
        /// This tag is what separates this screen from TermsOfUseViewModel in analytics.
        /// </summary>
        public override string AnalyticsPageTag => StringResources.Analytics.TermsTags.UpfrontTermsOfUsePageTag;

        /// <summary>
        /// Shares the HTML file with the standard terms screen, so any change to that file affects
        /// both screens.
        /// </summary>
        public override string TermsOfUseFilename => "TermsOfUse.html";

        /// <summary>
        /// Returns the same title string that the base class already provides.
        /// </summary>
        public override string Title => ViewTitleStrings.TermsOfUseTitle;

        public UpfrontTermsOfUseViewModel(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IEmbeddedHtmlOperation embeddedHtmlOperation, IWebNavigator webNavigator, IDeviceInfo deviceInfo) 
			: base(analyticsTracker, webDeepLinkJourneyBehavior, embeddedHtmlOperation, webNavigator, deviceInfo)
		{
		}
    }
}
