using System.Windows.Input;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotChildViewModel
    {
        ISnapshotChildViewModelListener Listener { get; set; }

        // Closes the snapshot from the toolbar.
        ICommand CloseAction { get; }

        // startStep null starts at the welcome step.
        void SetUp(string securePolicyNumber, SnapshotStepType? startStep);
    }
}
