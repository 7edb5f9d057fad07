/*
 * Failure is 0, so an unset status reads as Failure.
 */
namespace Bellalin.Mobile.Models.Pension
{
    public enum PensionResponseStatus
    {
        Failure,
        Success
    }
}
