/*
 * Picks the manage-policy phone number for a product.
 */
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Converter.Support
{
    public interface IPhoneNumberConverter
    {
        string GetManagePolicyPhoneNumber(Product product);
    }
}
