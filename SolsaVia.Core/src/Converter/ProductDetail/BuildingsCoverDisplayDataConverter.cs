/*
 * Builds the label/value rows that describe the buildings cover on a home product. The first cover
 * whose type is Buildings is used. If there is none, or the cover list is null, an empty list is
 * returned. Otherwise the sum insured row is added here, and the injected home converter then
 * appends no-claims years, no-claims cover, accidental damage and the remaining add-ons to the
 * same list, in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public class BuildingsCoverDisplayDataConverter : IBuildingsCoverDisplayDataConverter
    {
        readonly IHomeDetailDisplayDataConverter _genericHomeDisplayDataConverter;

        /// <summary>
        /// These add-on names are passed to AddMiscellaneousAddons as exclusions. Both are
        /// accidental damage variants, the subject of the AddAccidentalDamageCover call made just
        /// before it.
        /// </summary>
        readonly List<string> _miscellaneousAddonExclusions = new List<string> { ApiStrings.AccidentalDamageExtra, ApiStrings.AccidentalDamageLimited };

        public BuildingsCoverDisplayDataConverter(IHomeDetailDisplayDataConverter genericHomeDisplayDataConverter)
        {
            _genericHomeDisplayDataConverter = genericHomeDisplayDataConverter;
        }

        public IList<KeyValuePair<string, string>> ConvertBuildingsCover(HomeProduct product)
        {
            Throw.IfNull(product, nameof(product));

            var displayData = new List<KeyValuePair<string, string>>();
            HomeCover cover = GetBuildingsCover(product.Covers);
            if (cover != null)
            {
                AddSumInsured(displayData, cover);
                _genericHomeDisplayDataConverter.AddNcdYears(displayData, cover);
                _genericHomeDisplayDataConverter.AddNcdCover(displayData, cover);
                _genericHomeDisplayDataConverter.AddAccidentalDamageCover(displayData, cover);
                _genericHomeDisplayDataConverter.AddMiscellaneousAddons(displayData, cover.CoverAddOn, _miscellaneousAddonExclusions);
            }

            return displayData;
        }

        /// <summary>
        /// The null-conditional makes a null cover list yield null rather than throw, which
        /// ConvertBuildingsCover treats the same as having no buildings cover.
        /// </summary>
        static HomeCover GetBuildingsCover(IList<HomeCover> covers) => covers?.FirstOrDefault(c => c.CoverType == HomeCoverType.Buildings);

        /// <summary>
        /// A covered amount exactly equal to this value is shown as the Unlimited label instead of
        /// a currency figure.
        /// </summary>
        const decimal UnlimitedCoverageValue = 999999M;

        static void AddSumInsured(ICollection<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            var sumInsured = cover.CoveredAmount;

            // Zero or negative amounts add no row at all. For example, 0 is hidden, 250000 is
            // formatted as currency and 999999 reads Unlimited.
            if (sumInsured > decimal.Zero)
            {
                var displayItem = new KeyValuePair<string, string>(ProductDetailStrings.BuildingsSumInsured,
                    decimal.Equals(sumInsured, UnlimitedCoverageValue) ? ProductDetailStrings.Unlimited : sumInsured.ToCurrencyString());

                displayData.Add(displayItem);
            }
        }
    }
}
