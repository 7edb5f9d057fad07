/*
 * User actions on the edit-beneficiary screen, carried by IEditBeneficiaryChildViewModel.UserEvent
 * as they happen.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum EditBeneficiaryEventType
    {
        OnSave,
        OnExit,
        OnExitEditBeneficiary,
        OnIsPolicyHolder,
        OnAddressLookup,
        OnLookupFailedOkPressed,
        OnNoAddressesFoundOkPressed,
        OnNoAddressFoundCallPressed
    }
}
