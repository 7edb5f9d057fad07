using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IPensionManageTabOperation : IElementSectionViewModelOperation<PensionManageTabOperationModel>
    {
        // Shows the number of beneficiaries on the beneficiaries action; null when not known.
        void UpdateBeneficiariesAdditionalInfo(int? beneficiariesCount);
    }
}
