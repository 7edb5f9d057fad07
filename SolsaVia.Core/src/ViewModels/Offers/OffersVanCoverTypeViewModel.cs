/*
 * Shows the cover-type choices for a van offer, identified by the CreativeId that
 * OfferCommandFactory places in the navigation context. SetUp looks the offer up only among
 * new-business offers, reports a page tag by product type, then fills the images, the title and
 * the cover-option rows, each private setter raising a property change for bound views.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.NewBusiness;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace SolsaVia.Core.ViewModels.Offers
{
    public class OffersVanCoverTypeViewModel : BaseSolsaViaViewModel
    {
        private ImageData _headerImageData;
        private ImageData _iconImageData;
        private string _offerTitle;
        private IList<BaseDisplayData> _displayData;

        private readonly INewBusinessOffersBehavior _newBusinessOffersBehavior;
        private readonly IOfferBufferDisplayDataMapper _offerBufferDisplayDataMapper;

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

        public IList<BaseDisplayData> DisplayData 
        {
			get => _displayData;
            private set
            {
                _displayData = value;
                RaisePropertyChanged(() => DisplayData);
            }
        }

		/// <summary>
		/// Only "Van" has a page tag, matching the only route OfferCommandFactory uses to open this
		/// view; other product types report nothing.
		/// </summary>
		private readonly IDictionary<string, string> _analyticsPageTags = new Dictionary<string, string> {
			{ "Van", StringResources.Analytics.OfferTags.OfferVanTypeSelectionPageTag }
		};

        public OffersVanCoverTypeViewModel(
            IAnalyticsTracker analyticsTracker,
            INewBusinessOffersBehavior newBusinessOffersBehavior,
            IOfferBufferDisplayDataMapper offerBufferDisplayDataMapper) : base(analyticsTracker)
        {
            _newBusinessOffersBehavior = newBusinessOffersBehavior;
            _offerBufferDisplayDataMapper = offerBufferDisplayDataMapper;
        }

        /// <summary>
        /// Synchronous, unlike the eligibility view, because tailored offers are never consulted;
        /// it must run after navigation so the context holds the CreativeId.
        /// </summary>
        public void SetUp()
        {
            var navigationData = GetNavigationContext<RecommendationNavigationData>();
            var offer = _newBusinessOffersBehavior.GetOfferForIdentifier(navigationData.CreativeId);

            SendAnalyticsPageTag(offer);
            HeaderImageData = new ImageData(ImageSource.Local, offer.HeaderImageName);
            IconImageData = new ImageData(ImageSource.Local, offer.IconImageName);
            OfferTitle = offer.Title;
            // Rows come from the cover-option mapping rather than the eligibility-criteria mapping
            // used by OfferEligibilityCriteriaViewModel.
            DisplayData = _offerBufferDisplayDataMapper.GetCoverOptionDisplayData(offer);
        }

        private void SendAnalyticsPageTag(Recommendation recommendation)
        {
            // The lookup uses the offer's own Context.ProductType, not anything from the
            // navigation data.
            if(_analyticsPageTags.TryGetValue(recommendation.Context.ProductType, out var analyticsTag))
            {
                AnalyticsTracker.ReportAppState(analyticsTag);
            }
        }
    }
}
