/*
 * Kinds of user action that the add-beneficiary form reports through its UserEvent.
 */
namespace Bellalin.Mobile.ViewModels.Pensions
{
    public enum AddBeneficiaryEventType
    {
        SaveTapped,
        ExitTapped,
        ExitPressed,
        AddressLookupTapped,
        AddressLookupFailedOkTapped,
        NoAddressesFoundOkTapped,
        NoAddressesFoundCallUsTapped
    }
}
