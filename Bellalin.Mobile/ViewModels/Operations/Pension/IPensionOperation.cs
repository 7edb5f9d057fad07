using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IPensionOperation : IElementSectionViewModelOperation<PensionOperationModel>
    {
        // The details/manage tabs built by the last CreateElementSections call from the model's Tabs.
        ElementTabsViewModel TabsViewModel { get; }
    }
}
