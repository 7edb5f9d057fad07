/*
 * Appends rows shared by home covers to a list the caller owns: no claims years, no claims
 * protection, accidental damage level, and any remaining add-ons marked "Yes". Each method only
 * adds rows and never clears the list. When its data is absent it adds nothing, so the caller's
 * order of calls sets the row order. The class keeps no state.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public class HomeDetailDisplayDataConverter : IHomeDetailDisplayDataConverter
    {
        /// <summary>
        /// Only the two recognised NcdCoverType values produce a row; any other value, including
        /// null, leaves ncdCover empty and nothing is added.
        /// </summary>
        public void AddNcdCover(IList<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            var ncdCover = string.Empty;

            if (cover.NcdCoverType == ApiStrings.NcdCoverProtected)
            {
                ncdCover = CommonStrings.Yes;
            }
            else if (cover.NcdCoverType == ApiStrings.NcdCoverNoProtection)
            {
                ncdCover = CommonStrings.No;
            }

            if (ncdCover.IsNotNullOrEmpty())
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.NoClaimsDiscountProtection, ncdCover));
            }
        }

        public void AddNcdYears(IList<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            // The year text is shown exactly as supplied, with no parsing.
            var ncdYears = cover.NcdYearType;

            if (ncdYears.IsNotNullOrEmpty())
            {
                displayData.Add(new KeyValuePair<string, string>(ProductDetailStrings.NoClaimsDiscount, ncdYears));
            }
        }

        public void AddAccidentalDamageCover(IList<KeyValuePair<string, string>> displayData, HomeCover cover)
        {
            // The match is exact, so a row is added only when the description equals one of the
            // two texts. Only the first match is looked at.
            var addon = cover.CoverAddOn?.FirstOrDefault(a => a.Description == ApiStrings.AccidentalDamageLimited || a.Description == ApiStrings.AccidentalDamageExtra);

            if (addon != null)
            {
                if (addon.Description == ApiStrings.AccidentalDamageExtra)
                {
                    // Any cover type other than Buildings gets the contents label.
                    displayData.Add(new KeyValuePair<string, string>(
                        cover.CoverType == HomeCoverType.Buildings ? ProductDetailStrings.BuildingAccidentalDamage : ProductDetailStrings.ContentsAccidentalDamage, ProductDetailStrings.CoverExtra));
                }
                else if (addon.Description == ApiStrings.AccidentalDamageLimited)
                {
                    displayData.Add(new KeyValuePair<string, string>(
                        cover.CoverType == HomeCoverType.Buildings ? ProductDetailStrings.BuildingAccidentalDamage : ProductDetailStrings.ContentsAccidentalDamage, ProductDetailStrings.CoverLimited));
                }
            }
        }

        public void AddMiscellaneousAddons(List<KeyValuePair<string, string>> displayData, IList<HomeCoverAddOn> addons, List<string> exclusions)
        {
            // Add-ons with a null or empty description, or one in exclusions, are dropped;
            // duplicates are kept. Every other add-on becomes a "Yes" row. exclusions is only read
            // once an add-on with a non-empty description is reached.
            var displayAddons = addons?.Where(a => a.Description.IsNotNullOrEmpty() && !exclusions.Contains(a.Description)).Select(a => new KeyValuePair<string, string>(a.Description, CommonStrings.Yes)).ToList();

            if (displayAddons != null)
            {
                displayData.AddRange(displayAddons);
            }
        }
    }
}
