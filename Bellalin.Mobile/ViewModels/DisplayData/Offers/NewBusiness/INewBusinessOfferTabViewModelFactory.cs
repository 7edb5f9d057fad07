/*
 * Builds one catalogue tab view model from recommendations for one offer category, passing the
 * page tag through to the tab's offers.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    public interface INewBusinessOfferTabViewModelFactory
    {
        NewBusinessOfferTabViewModel GetNewBusinessOfferTabViewModel(IList<Recommendation> recommendations, OfferCategory offerCategory, string pageTag);
    }
}
