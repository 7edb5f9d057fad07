using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products.Converters
{
    /// <summary>
    /// Lists an item under its display name, except that a protection product may get a title
    /// chosen by the app (GetProtectionTitle); when that gives none, its display name is used.
    /// </summary>
    public class SupportItemTitleConverter : ISupportItemTitleConverter
    {
        public string GetTitle(Product product)
        {
            if (product == null)
            {
                return null;
            }

            if (product is ProtectionProduct)
            {
                var protectionTitle = GetProtectionTitle(product);

                if (!string.IsNullOrEmpty(protectionTitle))
                {
                    return protectionTitle;
                }
            }

            return product.DisplayName;
        }

        public string GetTitle(GroupAccount groupAccount) => groupAccount?.DisplayName;

        /// <summary>
        /// Null when the protection product has no special title.
        /// </summary>
        protected virtual string GetProtectionTitle(Product product) => null;
    }
}
