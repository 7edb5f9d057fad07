using System;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotRetirementFundPotentialChildViewModel
    {
        // Raised when the user opens the how-it-is-calculated popup.
        event EventHandler PopupShown;

        void SetUp();
    }
}
