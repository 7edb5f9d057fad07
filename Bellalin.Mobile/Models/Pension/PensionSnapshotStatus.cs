/*
 * Unknown is 0, so an unset snapshot status reads as Unknown.
 */
namespace Bellalin.Mobile.Models.Pension
{
    public enum PensionSnapshotStatus
    {
        Unknown,
        Ineligible,
        NotFound,
        OutsideValidityPeriod
    }
}
