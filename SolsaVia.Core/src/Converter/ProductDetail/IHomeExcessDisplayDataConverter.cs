/*
 * Turns a HomeProduct into string pair lists of excesses, one for buildings and one for contents.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public interface IHomeExcessDisplayDataConverter
    {
        IList<KeyValuePair<string, string>> ConvertBuildingsExcesses(HomeProduct product);
        IList<KeyValuePair<string, string>> ConvertContentsExcesses(HomeProduct product);
    }
}
