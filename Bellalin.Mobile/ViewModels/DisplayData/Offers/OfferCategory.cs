/*
 * Offer categories that choose which recommendations a catalogue tab shows; All shows every one.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers
{
    public enum OfferCategory
    {
        All,
        Health,
        Home,
        Insurance,
        Investments,
        Prizes,
        Retirement,
        Travel,
    }
}
