namespace Bellalin.Mobile.Models.Pension
{
    /// <summary>
    /// The limits a single payment into a pension must keep to.
    /// </summary>
    public class ValidationCriteria
    {
        public decimal MinimumAmount { get; set; }

        public decimal MaximumAmount { get; set; }
    }
}
