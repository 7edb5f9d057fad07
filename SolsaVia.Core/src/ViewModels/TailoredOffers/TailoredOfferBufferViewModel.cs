/*
 * Fills an offer buffer screen for one tailored offer. SetUp reads the creative identifier from
 * the navigation context and loads the matching recommendation from the tailored offers behavior.
 * It reports that recommendation's page tag, if it has one, and then publishes the mapped display
 * data through a bindable list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.TailoredOffers;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace SolsaVia.Core.ViewModels.TailoredOffers
{
	public class TailoredOfferBufferViewModel : BaseSolsaViaViewModel 
	{
		private IList<BaseDisplayData> _displayData;
		private readonly ITailoredOffersBehavior _tailoredOffersBehavior;
		private readonly IOfferBufferDisplayDataMapper _offerBufferDisplayDataMapper;

		/// <summary>
		/// The setter is private, so only SetUp replaces the list. Every assignment raises a change
		/// notification, even when the same list is assigned again.
		/// </summary>
		public IList<BaseDisplayData> DisplayData
		{
			get => _displayData;
			private set
			{
				_displayData = value;
				RaisePropertyChanged(() => DisplayData);
			}
		}

		public TailoredOfferBufferViewModel(IAnalyticsTracker analyticsTracker, ITailoredOffersBehavior tailoredOffersBehavior, IOfferBufferDisplayDataMapper offerBufferDisplayDataMapper) : base(analyticsTracker)
		{
			_tailoredOffersBehavior = tailoredOffersBehavior;
			_offerBufferDisplayDataMapper = offerBufferDisplayDataMapper;
		}

		/// <summary>
		/// SetUp must run after navigation data has been supplied, because it reads the context
		/// first. The analytics tag is sent before DisplayData is set.
		/// </summary>
		public async Task SetUp()
		{
			var navigationData = GetNavigationContext<RecommendationNavigationData>();
			// The result is not null-checked here. SendAnalyticsPageTag tolerates null, and the
			// mapper receives whatever comes back.
			var recommendation = await _tailoredOffersBehavior.GetTailoredOfferForIdentifier(navigationData.CreativeId);
		    
			SendAnalyticsPageTag(recommendation);
		    
			DisplayData = _offerBufferDisplayDataMapper.GetDisplayData(recommendation, true);
		}

	    /// <summary>
	    /// Nothing is reported when the recommendation is null or its page tag is null or empty.
	    /// </summary>
	    private void SendAnalyticsPageTag(Recommendation recommendation)
	    {
	        if (recommendation != null && recommendation.PageTag.IsNotNullOrEmpty())
	        {
	            AnalyticsTracker.ReportAppState(recommendation.PageTag);
	        }
	    }
	}
}
