namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public interface IPensionManageTabViewModel : IPensionTabViewModel
    {
        // null when the number of beneficiaries is not known.
        void UpdateBeneficiaries(int? beneficiariesCount);
    }
}
