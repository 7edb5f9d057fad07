namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Where a single payment goes next: choosing funds or the managed investment approach.
    /// </summary>
    public enum FundAllocationNavigationDestination
    {
        ChooseYourOwn,
        Managed
    }
}
