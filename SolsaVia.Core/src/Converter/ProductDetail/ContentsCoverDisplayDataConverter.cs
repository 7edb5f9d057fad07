/*
 * Builds label and value rows for three views of a home product's contents cover: the main cover,
 * items at home, and items in and away from home. Each public method passes the product to
 * Throw.IfNull, takes the first cover of type Contents, and returns an empty list when there is
 * none. Otherwise it appends rows in a fixed order. Rows shared with other home covers come from
 * the injected home detail converter. That converter is given the exclusion list, so add-ons shown
 * in their own rows don't also appear as plain "Yes" rows.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Application.Support.Extensions;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public class ContentsCoverDisplayDataConverter : IContentsCoverDisplayDataConverter
    {
        /// <summary>
        /// Helper that appends the rows common to home covers; the constructor stores it without a
        /// null check.
        /// </summary>
        private readonly IHomeDetailDisplayDataConverter _genericHomeDisplayDataConverter;
        /// <summary>
        /// Add-on descriptions that get their own row, either the accidental damage row or a row in
        /// the other two sections, so AddMiscellaneousAddons skips them; matching is by exact
        /// string.
        /// </summary>
        private readonly List<string> _miscellaneousAddonExclusions = new List<string>
        {
            ApiStrings.AccidentalDamageExtra,
            ApiStrings.AccidentalDamageLimited,
            ApiStrings.Valuables,
            ApiStrings.PersonalBelongings,
            ApiStrings.SpecifiedValuables,
            ApiStrings.SpecifiedPersonalBelongings
        };

        public ContentsCoverDisplayDataConverter(IHomeDetailDisplayDataConverter genericHomeDisplayDataConverter)
        {
            _genericHomeDisplayDataConverter = genericHomeDisplayDataConverter;
        }

        /// <summary>
        /// The rows come out in call order: cover amount, no claims years, no claims protection,
        /// accidental damage, then any other add-ons.
        /// </summary>
        public IList<KeyValuePair<string, string>> ConvertContentsCoverSection(HomeProduct product)
        {
            Throw.IfNull(product, "product");

            var displayData = new List<KeyValuePair<string, string>>();

            var contentsCover = GetContentsCover(product.Covers);

            if (contentsCover != null)
            {
                AddContentsCover(displayData, contentsCover, product.SchemeVariant);
                _genericHomeDisplayDataConverter.AddNcdYears(displayData, contentsCover);
                _genericHomeDisplayDataConverter.AddNcdCover(displayData, contentsCover);
                _genericHomeDisplayDataConverter.AddAccidentalDamageCover(displayData, contentsCover);
                // CoverAddOn may be null here; AddMiscellaneousAddons uses a null-conditional
                // call, so a null list adds no rows.
                _genericHomeDisplayDataConverter.AddMiscellaneousAddons(displayData, contentsCover.CoverAddOn, _miscellaneousAddonExclusions);
            }

            return displayData;
        }

        public IList<KeyValuePair<string, string>> ConvertContentsCoverAtHomeSection(HomeProduct product)
        {
            Throw.IfNull(product, "product");

            var displayData = new List<KeyValuePair<string, string>>();

            var contentsCover = GetContentsCover(product.Covers);

            if (contentsCover != null)
            {
                AddValuablesCover(displayData, contentsCover);
                // Specified valuables rows follow the valuables total, one row per matching
                // add-on.
                AddSpecifiedItems(displayData, contentsCover, ApiStrings.SpecifiedValuables);
            }

            return displayData;
        }

        public IList<KeyValuePair<string, string>> ConvertContentsCoverInAndAwayFromHomeSection(HomeProduct product)
        {
            Throw.IfNull(product, "product");

            var displayData = new List<KeyValuePair<string, string>>();

            var contentsCover = GetContentsCover(product.Covers);

            if (contentsCover != null)
            {
                AddContentsCoveredAwayFromHome(displayData, contentsCover);
                // Specified personal belongings rows sit between the away-from-home total and the
                // pedal cycle row.
                AddSpecifiedItems(displayData, contentsCover, ApiStrings.SpecifiedPersonalBelongings);
                AddPedalCycleCover(displayData, contentsCover);
            }

            return displayData;
        }

        private static HomeCover GetContentsCover(IList<HomeCover> covers)
        {
            // Only the first Contents cover is used; a null covers list gives null, which the
            // callers treat as no cover.
            return covers?.FirstOrDefault(c => c.CoverType == HomeCoverType.Contents);
        }

        private static readonly decimal UnlimitedCoverAmount = 999_999.00M; // £999,999.00

        /// <summary>
        /// Scheme variants for which the sentinel amount below is shown as "Unlimited"; the
        /// product's SchemeVariant is compared as a string.
        /// </summary>
        private static readonly IList<string> _unlimitedSchemeVariantIds = new List<string>
        {
            "359", "360", "361", "362", "363", "364", "365", "373"
        };

        private static void AddContentsCover(ICollection<KeyValuePair<string, string>> displayData, HomeCover cover, string schemeVariant)
        {
            var coverAmount = cover.CoveredAmount;

            // Both tests must hold. Variant "360" with 999,999.00 gives a ContentsSumInsured row
            // reading Unlimited. Variant "360" with 50,000.00 gives a ContentsCover row with the
            // currency amount. A variant not in the list with 999,999.00 also gets the currency
            // row. An amount of zero or less adds no row.
            if (_unlimitedSchemeVariantIds.Contains(schemeVariant) && coverAmount == UnlimitedCoverAmount)
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.ContentsSumInsured, ProductDetailStrings.Unlimited));
            }
            else if (coverAmount > 0.0M)
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.ContentsCover, coverAmount.ToCurrencyString()));
            }
        }

        private static void AddValuablesCover(ICollection<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            // Only the first Valuables add-on is read; if it or CoverAddOn is null, the lifted
            // comparison below is false and no row is added.
            var valuablesCover = cover.CoverAddOn?.FirstOrDefault(a => a.Description == ApiStrings.Valuables);

            if (valuablesCover?.CoveredAmount > 0.0M)
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.ValuablesCover, valuablesCover.CoveredAmount.ToCurrencyString()));
            }
        }

        private static void AddSpecifiedItems(List<KeyValuePair<string, string>> displayData, HomeCover cover, string addOn)
        {
            // One row per matching add-on that has at least one specified item. The label is the
            // first item's description and the value is the add-on's covered amount; further items
            // are ignored. The query is lazy and runs at AddRange.
            var addOns = cover.CoverAddOn?
                .Where(a => (a.Description == addOn) && (a.SpecifiedItems != null) && a.SpecifiedItems.Any())
                .Select(a => new KeyValuePair<string, string>(a.SpecifiedItems[0].Description, a.CoveredAmount.ToCurrencyString()));

            if (addOns != null)
            {
                displayData.AddRange(addOns);
            }
        }

        private static void AddContentsCoveredAwayFromHome(ICollection<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            // Same pattern as the valuables row: first match only, and a missing add-on or an
            // amount of zero or less adds nothing.
            var personalBelongingsCover = cover.CoverAddOn?.FirstOrDefault(a => a.Description == ApiStrings.PersonalBelongings);

            if (personalBelongingsCover?.CoveredAmount > 0.0M)
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.PersonalBelongingsCover, personalBelongingsCover.CoveredAmount.ToCurrencyString()));
            }
        }

        private static void AddPedalCycleCover(ICollection<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            // First pedal cycle add-on only; no row unless its amount is above zero.
            var pedalCycleCover = cover.CoverAddOn?.FirstOrDefault(a => a.Description == ApiStrings.PedalCycle);

            if (pedalCycleCover?.CoveredAmount > 0.0M)
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.PedalCycleCover, pedalCycleCover.CoveredAmount.ToCurrencyString()));
            }
        }
    }
}
