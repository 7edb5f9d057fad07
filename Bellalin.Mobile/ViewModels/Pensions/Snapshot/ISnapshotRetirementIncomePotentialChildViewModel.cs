using System;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotRetirementIncomePotentialChildViewModel
    {
        // Raised when the user opens the how-it-is-calculated popup.
        event EventHandler PopupShown;

        void SetUp();
    }
}
