/*
 * Turns a HomeProduct into string pair lists for three contents cover sections: general, at home,
 * and in and away from home.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public interface IContentsCoverDisplayDataConverter
    {
        IList<KeyValuePair<string, string>> ConvertContentsCoverSection(HomeProduct product);

        IList<KeyValuePair<string, string>> ConvertContentsCoverAtHomeSection(HomeProduct product);

        IList<KeyValuePair<string, string>> ConvertContentsCoverInAndAwayFromHomeSection(HomeProduct product);
    }
}
