namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Opens a group (workplace) account by its subscription number.
    /// </summary>
    public class SubscriptionNumberNavigationData
    {
        public string SubscriptionNumber { get; set; }
    }
}
