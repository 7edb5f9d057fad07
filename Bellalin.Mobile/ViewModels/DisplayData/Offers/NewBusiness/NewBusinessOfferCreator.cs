/*
 * Filters recommendations down to one offer category and wraps each remaining one in a
 * RecommendedOffer whose tap command comes from the injected command creator, with the page tag
 * passed through unchanged. Category membership depends only on the recommendation's context
 * product type, looked up in a static table. A null list, a null recommendation or a missing
 * product type gives no offer rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    /// <summary>
    /// The offers of one catalogue tab: the recommendations whose product type belongs to the
    /// category (All takes every one), each with the command its tap runs.
    /// </summary>
    public class NewBusinessOfferCreator : INewBusinessOfferCreator
    {
        /// <summary>
        /// The lookup ignores case, so "car" and "CAR" both map to Insurance. Only Insurance,
        /// Health, Retirement and Investments appear as values, so for any category other than
        /// these and All, no recommendation matches. A product type missing from the table matches
        /// only All.
        /// </summary>
        private static readonly IDictionary<string, OfferCategory> CategoryOfProductType = new Dictionary<string, OfferCategory>(StringComparer.OrdinalIgnoreCase)
        {
            { "Motor", OfferCategory.Insurance }, { "Car", OfferCategory.Insurance }, { "MultiCar", OfferCategory.Insurance },
            { "Van", OfferCategory.Insurance }, { "Home", OfferCategory.Insurance }, { "Travel", OfferCategory.Insurance },
            { "Pet", OfferCategory.Insurance }, { "Breakdown", OfferCategory.Insurance }, { "Response", OfferCategory.Insurance },
            { "Life", OfferCategory.Insurance }, { "Critical_Illness", OfferCategory.Insurance }, { "Free_Parent_Life", OfferCategory.Insurance },
            { "Personal_Accident", OfferCategory.Insurance }, { "Income_Protection", OfferCategory.Insurance },
            { "Health", OfferCategory.Health }, { "Cancer_Essentials", OfferCategory.Health }, { "Physio_Essentials", OfferCategory.Health },
            { "Pension", OfferCategory.Retirement }, { "Annuity", OfferCategory.Retirement }, { "Income_Drawdown", OfferCategory.Retirement },
            { "Equity_Release", OfferCategory.Retirement },
            { "Stocks_Shares_Isa", OfferCategory.Investments }, { "Investment_Account", OfferCategory.Investments }, { "Norravo", OfferCategory.Investments }
        };

        private readonly INewBusinessOfferCommandCreator _commandCreator;

        public NewBusinessOfferCreator(INewBusinessOfferCommandCreator commandCreator)
        {
            _commandCreator = commandCreator;
        }

        public IList<RecommendedOffer> CreateNewBusinessOffer(IList<Recommendation> recommendations, OfferCategory offerCategory, string pageTag)
        {
            // A null list gives an empty result. Input order is kept, and the command creator is
            // called once for each recommendation that passes the filter.
            return (recommendations ?? new List<Recommendation>())
                .Where(recommendation => recommendation != null && IsInCategory(recommendation, offerCategory))
                .Select(recommendation => new RecommendedOffer(recommendation, _commandCreator.CreateNewBusinessCommandForOffer(recommendation, pageTag)))
                .ToList();
        }

        /// <summary>
        /// Example: for Health, a recommendation of type "cancer_essentials" matches. One of type
        /// "Motor" maps to Insurance and is dropped. One with a null Context is dropped unless the
        /// category is All.
        /// </summary>
        private static bool IsInCategory(Recommendation recommendation, OfferCategory offerCategory) =>
            offerCategory == OfferCategory.All
            || (recommendation.Context?.ProductType != null
                && CategoryOfProductType.TryGetValue(recommendation.Context.ProductType, out var category)
                && category == offerCategory);
    }
}
