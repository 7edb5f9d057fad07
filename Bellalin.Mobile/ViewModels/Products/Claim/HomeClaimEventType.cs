/*
 * Names which of the two home claim call lines was tapped.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Products.Claim
{
    public enum HomeClaimEventType
    {
        CallEmergencyCoverTapped,
        CallHomeInsuranceTapped,
    }
}
