/*
 * Which picker or link the payment details screen reports; SinglePaymentDetails passes
 * EmploymentStatus or FundSource when that picker opens.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum SinglePaymentDetailsEventType
    {
        EmploymentStatus,
        UnemployedCallUs,
        UnemployedPaymentLink,
        ResidentialStatus,
        ResidentialStatusCallUs,
        CallUsOutsideUk,
        FundSource,
        CompanyAccount,
        MoneyLaundering,
        AntiFinancialCrimeChecks,
        TaxRelief,
        TaxReliefLink
    }
}
