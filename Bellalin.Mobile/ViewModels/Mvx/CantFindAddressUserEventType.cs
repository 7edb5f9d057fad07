/*
 * Names the taps reported through ICantFindAddressChildViewModel's UserEvent.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    public enum CantFindAddressUserEventType
    {
        CallUsTapped,
        OverseasPhoneNumberTapped,
        UkPhoneNumberTapped,
    }
}
