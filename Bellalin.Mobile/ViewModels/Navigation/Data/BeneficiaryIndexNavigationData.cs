namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Which beneficiary (index in the beneficiaries being edited) the edit screen opens.
    /// </summary>
    public class BeneficiaryIndexNavigationData
    {
        public int BeneficiaryIndex { get; set; }
    }
}
