namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class PensionComponent
    {
        public decimal TaxRelief { get; set; }
    }
}
