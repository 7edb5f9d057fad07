/*
 * Declares the contract for turning a product into a formatted analytics operation tag.
 */
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Analytics
{
    public interface IProductOperationMapper
    {
        string GetOperation(Product product, string operationTagFormat);
    }
}
