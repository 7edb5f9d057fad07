/*
 * Shows the eligibility criteria of one offer, identified by the CreativeId in the navigation
 * context. SetUp first asks the tailored-offers behavior for the offer and falls back to
 * new-business offers, remembering which source answered; that choice decides where the analytics
 * page tag comes from. It then fills the header and icon images, the title and the display rows,
 * each private setter raising a property change so bound views update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Behaviors.TailoredOffers;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Offers
{
    public class OfferEligibilityCriteriaViewModel : BaseSolsaViaViewModel
    {
        private IList<BaseDisplayData> _displayData;
        private ImageData _headerImageData;
        private ImageData _iconImageData;
        private string _offerTitle;
        private readonly ITailoredOffersBehavior _tailoredOffersBehavior;
        private readonly INewBusinessOffersBehavior _newBusinessOffersBehavior;
        private readonly IOfferBufferDisplayDataMapper _offerBufferDisplayDataMapper;

        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            private set
            {
                _displayData = value;
                RaisePropertyChanged(() => DisplayData);
            }
        }

        public ImageData HeaderImageData
        {
            get => _headerImageData;
            private set
            {
                _headerImageData = value;
                RaisePropertyChanged(() => HeaderImageData);
            }
        }

        public ImageData IconImageData
        {
            get => _iconImageData;
            private set
            {
                _iconImageData = value;
                RaisePropertyChanged(() => IconImageData);
            }
        }

        public string OfferTitle
        {
            get => _offerTitle;
            private set
            {
                _offerTitle = value;
                RaisePropertyChanged(() => OfferTitle);
            }
        }

		/// <summary>
		/// Page tags for non-tailored offers by product type; only "Free_Parent_Life" has one, so
		/// other new-business products report no page state here.
		/// </summary>
		private readonly IDictionary<string, string> _analyticsPageTags = new Dictionary<string, string> {
			{ "Free_Parent_Life", OfferTags.OfferEligibilityCriteriaFreeParentLifePageTag }
		};

        public OfferEligibilityCriteriaViewModel(
            IAnalyticsTracker analyticsTracker,
            INewBusinessOffersBehavior newBusinessOffersBehavior,
            ITailoredOffersBehavior tailoredOffersBehavior,
            IOfferBufferDisplayDataMapper offerBufferDisplayDataMapper) : base(analyticsTracker)
        {
            _newBusinessOffersBehavior = newBusinessOffersBehavior;
            _tailoredOffersBehavior = tailoredOffersBehavior;
            _offerBufferDisplayDataMapper = offerBufferDisplayDataMapper;
        }

        /// <summary>
        /// Must run after navigation so GetNavigationContext can supply the CreativeId placed there
        /// by OfferCommandFactory.
        /// </summary>
        public async Task SetUp()
        {
            var navigationData = GetNavigationContext<RecommendationNavigationData>();
            var offer = await _tailoredOffersBehavior.GetTailoredOfferForIdentifier(navigationData.CreativeId);
            // Captured before the fallback below, so it records whether the tailored lookup alone
            // found the offer.
            var isTailoredOffer = offer != null;

            offer = offer ?? _newBusinessOffersBehavior.GetOfferForIdentifier(navigationData.CreativeId);
            SendAnalyticsPageTag(offer, isTailoredOffer);
            // Images are built from local asset names carried on the offer.
            HeaderImageData = new ImageData(ImageSource.Local, offer.HeaderImageName);
            IconImageData = new ImageData(ImageSource.Local, offer.IconImageName);
            OfferTitle = offer.Title;
            DisplayData = _offerBufferDisplayDataMapper.GetEligibilityCriteriaDisplayData(offer);
        }

        private void SendAnalyticsPageTag(Recommendation recommendation, bool isTailoredOffer)
        {
            // Tailored offers carry their own page tag on the first EligibilityCriteria detail; a
            // null Details list gives null here instead of an exception.
            var tailoredDetail = recommendation.Details?.FirstOrDefault(d => d.Type == DetailType.EligibilityCriteria);
            // A tailored offer without such a tag reports nothing, because the else branch
            // requires a non-tailored offer and so never falls back to the dictionary.
            if (isTailoredOffer && tailoredDetail != null && tailoredDetail.PageTag.IsNotNullOrEmpty())
            {
                AnalyticsTracker.ReportAppState(tailoredDetail.PageTag);
            }
            else if (!isTailoredOffer && _analyticsPageTags.TryGetValue(recommendation.Context.ProductType, out var analyticsTag))
            {
                AnalyticsTracker.ReportAppState(analyticsTag);
            }
        }
    }
}
