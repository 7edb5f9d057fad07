/*
 * Taps on the manage-beneficiaries screen, including the buttons of the delete confirmation and
 * the beneficiary limit popup, carried by its UserEvent.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum ManageBeneficiariesEventType
    {
        TappedContinue,
        TappedEdit,
        TappedDelete,
        TappedDeleteConfirm,
        TappedDeleteCancel,
        TappedCall,
        TappedExit,
        TappedCallBeneficiariesLimitExceeded,
        TappedDismissBeneficiariesLimitExceeded
    }
}
