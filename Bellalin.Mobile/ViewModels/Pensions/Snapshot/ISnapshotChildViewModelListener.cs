/*
 * Receives each snapshot button tap with the step shown when tapped, before the step changes.
 */
namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public interface ISnapshotChildViewModelListener
    {
        void OnStartTapped(SnapshotStepType currentStep);

        void OnNextTapped(SnapshotStepType currentStep);

        void OnBackTapped(SnapshotStepType currentStep);

        void OnCloseTapped(SnapshotStepType currentStep);
    }
}
