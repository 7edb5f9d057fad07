namespace Bellalin.Mobile.Models.Customer
{
    /// <summary>
    /// Whether the customer qualifies for a scheme (e.g. loyalty rewards).
    /// </summary>
    public class Eligibility
    {
        public EligibilityType Type { get; set; }

        public bool IsEligible { get; set; }
    }
}
