/*
 * Each method takes the value that decides which mapper fits: the product or account itself, the
 * section type or the proposition type, while the unsupported products mapper needs no key. The
 * home event coordinator checks the high priority mapper for null and treats a missing one as
 * nothing to show.
 */
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Picks the mapper that turns a product, an account or a section into display data.
    /// </summary>
    public interface IDisplayDataMapperFactory
    {
        IProductDisplayDataMapper GetProductDisplayDataMapper(Product product);

        IPlatformAccountDisplayDataMapper GetPlatformAccountDisplayDataMapper(Account account);

        ISectionHeaderDisplayDataMapper GetSectionHeaderDisplayDataMapper(DisplayDataSectionType sectionType);

        IUnsupportedProductsMessageDisplayDataMapper GetUnsupportedProductsMessageDisplayDataMapper();

        IHighPriorityPropositionDisplayDataMapper GetHighPriorityPropositionDisplayDataMapper(HighPriorityDisplayDataType displayDataType);
    }
}
