/*
 * BackendOfferError is 0, so an unset state reads as that error.
 */
using System;

namespace Bellalin.Mobile.Models.NewBusinessOffers
{
    public enum NewBusinessOffersRetrievalState
    {
        BackendOfferError,
        ContentPending,
        Failure,
        SafeOffersState,
        Success,
    }
}
