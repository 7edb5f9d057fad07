using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// Product type names with shared meaning.
    /// </summary>
    public static class ProductType
    {
        /// <summary>
        /// The types that can be held under a Bellalin Plus subscription.
        /// </summary>
        public static readonly IReadOnlyList<string> BellalinPlusProducts = new[] { "Motor", "Home", "Travel" };
    }
}
