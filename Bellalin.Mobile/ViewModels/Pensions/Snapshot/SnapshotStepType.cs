/*
 * Names the ten steps of the pension snapshot in declared order, so Welcome is 0 and ExploreMore
 * is 9.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public enum SnapshotStepType
    {
        Welcome,
        FundValue,
        Contributions,
        Funds,
        Investments,
        RetirementAge,
        RetirementFundPotential,
        RetirementIncomePotential,
        NextSteps,
        ExploreMore
    }
}
