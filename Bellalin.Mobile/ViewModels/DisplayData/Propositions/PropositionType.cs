/*
 * Proposition kinds; each one picks the command creator for its card and gives the card its tag.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    public enum PropositionType
    {
        BellalinCommunityFund,
        BellalinPlusOtherCars,
        DayInsure,
        ItTakesBellalin,
        MidLife,
        OneBellalin,
        Sherpa,
    }
}
