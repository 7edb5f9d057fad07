/*
 * Turns a HomeProduct's buildings cover into an ordered list of string label and value pairs.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter.ProductDetail
{
    public interface IBuildingsCoverDisplayDataConverter
    {
        IList<KeyValuePair<string, string>> ConvertBuildingsCover(HomeProduct product);
    }
}
