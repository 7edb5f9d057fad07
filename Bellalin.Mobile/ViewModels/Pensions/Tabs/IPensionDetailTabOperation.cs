using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IPensionDetailTabOperation : IElementSectionViewModelOperation<PensionDetailTabOperationModel>
    {
        // Takes the pension the tab shows; called once, before the sections are built.
        void Initialize(PensionProduct pensionProduct);
    }
}
