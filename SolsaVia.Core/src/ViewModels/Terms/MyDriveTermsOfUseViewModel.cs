/*
 * Terms screen for the MyDrive terms. It loads its own HTML file and title through the shared
 * terms base. For its page tag it uses the same tag that the base reports as the action for a tap
 * on the motor privacy policy link.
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
    public class MyDriveTermsOfUseViewModel : BaseTermsOfUseViewModel
    {
        /// <summary>
        /// This is reported as app state when the view initializes. It is the same tag sent as a
        /// user action when the motor privacy policy link is tapped.
        /// </summary>
        public override string AnalyticsPageTag => StringResources.Analytics.TermsTags.TermsMotorPrivacyPolicyTappedActionTag;

        /// <summary>
        /// Passed to the embedded HTML operation as the HTML source to load.
        /// </summary>
        public override string TermsOfUseFilename => "MyDriveTermsOfUse.html";

        /// <summary>
        /// Replaces the base title, which is the general terms of use title.
        /// </summary>
        public override string Title => ViewTitleStrings.BellalinMyDriveTermsOfUseTitle;

        public MyDriveTermsOfUseViewModel(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IEmbeddedHtmlOperation embeddedHtmlOperation, IWebNavigator webNavigator, IDeviceInfo deviceInfo)
            : base(analyticsTracker, webDeepLinkJourneyBehavior, embeddedHtmlOperation, webNavigator, deviceInfo)
        {
            }
    }
}
