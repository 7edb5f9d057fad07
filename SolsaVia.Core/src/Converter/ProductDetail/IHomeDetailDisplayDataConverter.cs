/*
 * Appends home cover details to a list of string pairs that the caller supplies, instead of
 * returning a new list.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Converter.ProductDetail
{
    /// <summary>
    /// Home details Converter.
    /// </summary>
    public interface IHomeDetailDisplayDataConverter
    {
        void AddNcdCover(IList<KeyValuePair<string, string>> displayData, HomeCover cover);

        void AddNcdYears(IList<KeyValuePair<string, string>> displayData, HomeCover cover);

        void AddAccidentalDamageCover(IList<KeyValuePair<string, string>> displayData, HomeCover cover);

        /// <summary>
        /// Takes concrete List types rather than IList, and takes an exclusions list alongside the
        /// add-ons.
        /// </summary>
        void AddMiscellaneousAddons(List<KeyValuePair<string, string>> displayData, IList<HomeCoverAddOn> addons, List<string> exclusions);
    }
}
