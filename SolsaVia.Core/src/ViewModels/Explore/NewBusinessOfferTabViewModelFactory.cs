/*
 * Builds the offer tab view model for one offer category. The public method checks the
 * recommendation list first. It then maps each of the five known categories to its localized tab
 * title. The recommendations are turned into offers by the injected offer creator, and the tab is
 * assembled from the title and those offers with no header data.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Recommendations;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness;
using Bellalin.Mobile.ViewModels.NewBusiness;
using StringResources = SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Explore
{
    public class NewBusinessOfferTabViewModelFactory : INewBusinessOfferTabViewModelFactory
    {
        private readonly INewBusinessOfferCreator _newBusinessOfferCreator;

        public NewBusinessOfferTabViewModelFactory(INewBusinessOfferCreator newBusinessOfferCreator)
        {
            _newBusinessOfferCreator = newBusinessOfferCreator;
        }

        /// <summary>
        /// The recommendations, category and page tag pass unchanged to the offer creator; this
        /// class only chooses the title.
        /// </summary>
        public NewBusinessOfferTabViewModel GetNewBusinessOfferTabViewModel(IList<Recommendation> recommendations, OfferCategory offerCategory, string pageTag)
        {
            // The guard runs before the switch, so the list is checked even when the category
            // would later be rejected.
            Throw
                .IfNullOrSmall(recommendations, 1, nameof(recommendations));

            // Each case passes its own enum value on rather than the parameter. For example,
            // OfferCategory.Health yields HealthTabTitle and asks the creator for Health offers.
            switch (offerCategory)
            {
                case OfferCategory.Insurance:
                    return CreateTabViewModel(StringResources.OfferStrings.InsuranceTabTitle, recommendations, OfferCategory.Insurance, pageTag);
                case OfferCategory.Investments:
                    return CreateTabViewModel(StringResources.OfferStrings.InvestmentsTabTitle, recommendations, OfferCategory.Investments, pageTag);
                case OfferCategory.Health:
                    return CreateTabViewModel(StringResources.OfferStrings.HealthTabTitle, recommendations, OfferCategory.Health, pageTag);
                case OfferCategory.Retirement:
                    return CreateTabViewModel(StringResources.OfferStrings.RetirementTabTitle, recommendations, OfferCategory.Retirement, pageTag);
                case OfferCategory.All:
                    return CreateTabViewModel(StringResources.OfferStrings.AllTabTitle, recommendations, OfferCategory.All, pageTag);
                // Reached by any value outside the five listed, such as an integer cast to
                // OfferCategory, and named in the message.
                default:
                    throw new ArgumentException(string.Format("Unexpected offer category: {0}", offerCategory));
            }
        }

        /// <summary>
        /// The header display data is always null here, so tabs from this factory carry only a
        /// title and the offers list.
        /// </summary>
        private NewBusinessOfferTabViewModel CreateTabViewModel(string tabTitle, IList<Recommendation> recommendations, OfferCategory offerCategory, string pageTag)
        {
            return new NewBusinessOfferTabViewModel(
                tabTitle,
                GetRecommendedOfferForCategory(recommendations, offerCategory, pageTag),
                newBusinessOfferHeaderDisplayData: null);
        }

        private IList<RecommendedOffer> GetRecommendedOfferForCategory(IList<Recommendation> recommendations, OfferCategory offerCategory, string pageTag)
        {
            return _newBusinessOfferCreator.CreateNewBusinessOffer(recommendations, offerCategory, pageTag);
        }
    }
}
