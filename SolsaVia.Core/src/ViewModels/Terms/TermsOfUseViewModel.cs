/*
 * Standard terms of use screen. It keeps all behavior from the shared base and sets only its page
 * tag, its HTML file and its title.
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
    public class TermsOfUseViewModel : BaseTermsOfUseViewModel
    {
        /// <summary>
        /// Reported as app state each time this view initializes.
        /// </summary>
        public override string AnalyticsPageTag => StringResources.Analytics.TermsTags.TermsOfUsePageTag;

        /// <summary>
        /// This is the same name that HandleUrl navigates on, so a link to it inside the page opens
        /// another instance of this screen.
        /// </summary>
        public override string TermsOfUseFilename => "TermsOfUse.html";

        /// <summary>
        /// Returns the same title string that the base class already provides.
        /// </summary>
        public override string Title => ViewTitleStrings.TermsOfUseTitle;

        public TermsOfUseViewModel(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IEmbeddedHtmlOperation embeddedHtmlOperation, IWebNavigator webNavigator, IDeviceInfo deviceInfo) 
			: base(analyticsTracker, webDeepLinkJourneyBehavior, embeddedHtmlOperation, webNavigator, deviceInfo)
		{
		}
    }
}
