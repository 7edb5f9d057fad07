/*
 * Builds the transfer-a-pension screen from element sections produced by a lazily resolved, named
 * operation, which is given the policy number and two callbacks. The callbacks run back in this
 * view model when the user taps. Each one reports an analytics action, formats a relative path
 * with the secure policy number, and requests an authenticated web journey for that path. The
 * resulting absolute URI is opened through the web navigator only on success. For the transfer-in
 * tap, an eligibility flag chosen by the caller decides between the transfer page and the
 * more-from-your-pension page with a fragment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using ViewTitles = SolsaVia.Core.StringResources.ViewTitleStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class TransferPensionFundViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// A percent-encoded '#' plus an anchor name, appended only to the more-from-your-pension
        /// path, and sent in that encoded form as part of the relative URL for the journey request.
        /// </summary>
        private const string TransferPensionParam = "%23transfer-a-pension";

        private readonly ILazyResolver<IElementSectionViewModelOperation<TransferPensionFundOperationModel>> _resolver;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public override string Title => ViewTitles.TransferPensionFundTitle;

        public TransferPensionFundViewModel(ILazyResolver<IElementSectionViewModelOperation<TransferPensionFundOperationModel>> resolver,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _resolver = resolver;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(StringResources.Analytics.PensionTags.TransferYourPensionPageTag);
        }

        /// <summary>
        /// Reads the navigation context each time the sections are built. The model's two actions
        /// point back at this view model, so the sections created by the resolved operation trigger
        /// TransferPensionIn and EducationalContent.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var navData = this.GetNavigationContext<PolicyNumberNavigationData>();
            var model = new TransferPensionFundOperationModel
            {
                PolicyNumber = navData.PolicyNumber,
                TransferPensionInAction = TransferPensionIn,
                EducationalContentAction = EducationalContent
            };

            return _resolver
                .Resolve("TransferPensionFundOperation")
                .CreateElementSections(model);
        }

        /// <summary>
        /// Both branches report the same action tag. Only the path format differs, and only the
        /// ineligible branch asks for the fragment to be appended.
        /// </summary>
        private async Task TransferPensionIn(string securePolicyNumber, bool isEligibleForOnlineTransferInJourney)
        {
            if (isEligibleForOnlineTransferInJourney)
            {
                await OpenUrlInternally(securePolicyNumber, PensionPaths.TransferYourPensionToBellalinPathFormat, StringResources.Analytics.PensionTags.TransferYourPensionFundTransferPensionInTappedActionTag);
            }
            else
            {
                await OpenUrlInternally(securePolicyNumber, Bellalin.Mobile.ViewModels.Resources.Pension.PensionPaths.MoreFromYourPensionPathFormat, StringResources.Analytics.PensionTags.TransferYourPensionFundTransferPensionInTappedActionTag, true);
            }
        }

        private async Task EducationalContent(string securePolicyNumber)
        {
            await OpenUrlInternally(securePolicyNumber, PensionPaths.TransferPensionFundEducationalContentPathFormat, StringResources.Analytics.PensionTags.TransferPensionFundEducationalContentTappedActionTag);
        }

        /// <summary>
        /// For example, a uri of "a/{0}/b" with securePolicyNumber "P1" gives "a/P1/b", or
        /// "a/P1/b%23transfer-a-pension" when transferAPension is true. The analytics action is
        /// reported before the awaited journey request, so the tap is counted even when no page
        /// opens.
        /// </summary>
        private async Task OpenUrlInternally(string securePolicyNumber, string uri, string actionTag, bool transferAPension = false)
        {
            _analyticsTracker.ReportUserAction(actionTag);

            string relativeUrl = string.Format(uri, securePolicyNumber);
            if (transferAPension)
            {
                relativeUrl += TransferPensionParam;
            }

            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);
            // Any status other than Success, or a null Uri, returns without opening anything or
            // informing the user.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }
    }
}
