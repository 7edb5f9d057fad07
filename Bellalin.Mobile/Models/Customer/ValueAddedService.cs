namespace Bellalin.Mobile.Models.Customer
{
    /// <summary>
    /// An extra service the customer has, e.g. "LoyaltyRewards".
    /// </summary>
    public class ValueAddedService
    {
        public string Name { get; set; }

        public ValueAddedServiceStatus Status { get; set; }
    }
}
