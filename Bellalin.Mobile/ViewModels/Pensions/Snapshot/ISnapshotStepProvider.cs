using System.ComponentModel;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    /// <summary>
    /// The step a snapshot journey shows now. The snapshot child view model implements it (with
    /// PropertyChanged for CurrentStep) so the platform's snapshot child view shows that step's
    /// page.
    /// </summary>
    public interface ISnapshotStepProvider : INotifyPropertyChanged
    {
        SnapshotStepType CurrentStep { get; }
    }
}
