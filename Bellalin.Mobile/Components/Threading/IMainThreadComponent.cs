using System;

namespace Bellalin.Mobile.Components.Threading
{
    /// <summary>
    /// Runs work on the UI (main) thread: at once when already there, else posted to it.
    /// </summary>
    public interface IMainThreadComponent
    {
        void RunOnMainThread(Action action);
    }
}
