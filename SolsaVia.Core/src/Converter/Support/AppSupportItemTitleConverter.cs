/*
 * Picks a protection title by matching a product's lowercased display name against lowercased
 * resource strings. Health and JustHealth protection products get no title. The checks run in the
 * order CriticalIllness, Life, IncomeProtection, so a name matching several strings takes the
 * earliest match. Null is returned when nothing matches.
 */
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.ViewModels.Support.Products.Converters;

namespace SolsaVia.Core.Converter.Support
{
    public class AppSupportItemTitleConverter : SupportItemTitleConverter
    {
		protected override string GetProtectionTitle(Product product)
        {
            string displayName = product.DisplayName.ToLower();

            // This check runs before the name checks, so Health and JustHealth products return
            // null whatever their display name contains.
            if (IsQuoteMeHappyProduct(product))
                return null;

            if (displayName.Contains(ProductStrings.CriticalIllness.ToLower()))
                return ProductStrings.CriticalIllness;
            if (displayName.Contains(ProductStrings.Life.ToLower()))
                return ProductStrings.Life;
            if (displayName.Contains(ProductStrings.IncomeProtection.ToLower()))
                return ProductStrings.IncomeProtection;

            return null;
        }

        bool IsQuoteMeHappyProduct(Product product)
        {
            bool result = false;

            // Products that are not ProtectionProduct fall through with result still false.
            if (product is ProtectionProduct protectionProduct)
            {
                if (protectionProduct.ProtectionType == ProtectionType.Health || protectionProduct.ProtectionType == ProtectionType.JustHealth)
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
