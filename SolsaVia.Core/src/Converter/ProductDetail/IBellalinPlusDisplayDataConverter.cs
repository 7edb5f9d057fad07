using System;
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter.ProductDetail
{
    /// <summary>
    /// Builds the label and value pairs for the Bellalin Plus display. The review date may be null.
    /// </summary>
    public interface IBellalinPlusDisplayDataConverter
    {
        IList<KeyValuePair<string, string>> Convert(string referenceNumber, DateTime? reviewDate, Tier tier);
    }
}
