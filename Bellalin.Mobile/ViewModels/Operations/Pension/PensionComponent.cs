namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    /// <summary>
    /// What has been paid into a pension over a period, by who paid it. The insurer sends the last
    /// twelve months with the whole life of the plan in AllTime.
    /// </summary>
    public class PensionComponent
    {
        public decimal TaxRelief { get; set; }

        public decimal EmployeeContributions { get; set; }

        public decimal EmployerContributions { get; set; }

        public decimal OtherPayments { get; set; }

        public PensionComponent AllTime { get; set; }

        public decimal TotalPaidIn => TaxRelief + EmployeeContributions + EmployerContributions + OtherPayments;
    }
}
