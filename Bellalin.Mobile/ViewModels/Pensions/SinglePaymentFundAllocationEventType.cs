/*
 * Actions reported by the fund allocation screens; CallUs marks the need-help link.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum SinglePaymentFundAllocationEventType
    {
        CallUs,
        FundLevelCallUs,
        FundFactSheet,
        FundInfoTapped,
        RiskLevelTapped
    }
}
