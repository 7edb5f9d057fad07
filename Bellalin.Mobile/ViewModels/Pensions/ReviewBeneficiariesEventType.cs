/*
 * What the review screen reports through its UserEvent: submit, exit and confirmed exit.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum ReviewBeneficiariesEventType
    {
        Submitted,
        Exited,
        ConfirmedExit
    }
}
