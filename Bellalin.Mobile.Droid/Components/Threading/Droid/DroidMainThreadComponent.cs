using System;
using Bellalin.Mobile.Views.Droid;

namespace Bellalin.Mobile.Components.Threading.Droid
{
    /// <summary>Runs work on the main looper's thread (at once when already on it).</summary>
    public class DroidMainThreadComponent : IMainThreadComponent
    {
        public void RunOnMainThread(Action action) => UiThread.Run(action);
    }
}
