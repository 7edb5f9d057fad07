using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    /// <summary>
    /// One tab of the product catalogue: its title, an optional header and its offers.
    /// </summary>
    public class NewBusinessOfferTabViewModel
    {
        public NewBusinessOfferTabViewModel(string title, IList<RecommendedOffer> offers, BaseDisplayData newBusinessOfferHeaderDisplayData = null)
        {
            Title = title;
            Offers = offers ?? new List<RecommendedOffer>();
            NewBusinessOfferHeaderDisplayData = newBusinessOfferHeaderDisplayData;
        }

        public string Title { get; }

        public IList<RecommendedOffer> Offers { get; }

        public BaseDisplayData NewBusinessOfferHeaderDisplayData { get; }
    }
}
