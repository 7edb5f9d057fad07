using System.Collections.Generic;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer
{
    /// <summary>
    /// Display data of an offer's pages: the offer itself, its eligibility rules and its cover
    /// options.
    /// </summary>
    public interface IOfferBufferDisplayDataMapper
    {
        IList<BaseDisplayData> GetDisplayData(Recommendation recommendation, bool showUserActions);

        IList<BaseDisplayData> GetEligibilityCriteriaDisplayData(Recommendation recommendation);

        IList<BaseDisplayData> GetCoverOptionDisplayData(Recommendation recommendation);
    }
}
