/*
 * Chooses which high priority proposition mapper builds a promoted card.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions
{
    public enum HighPriorityDisplayDataType
    {
        MyDrive,
        Snapshot,
    }
}
