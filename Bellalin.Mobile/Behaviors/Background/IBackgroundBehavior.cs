using System;
using Bellalin.Mobile.Application.Support.Bus;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Work that runs off-screen in answer to events on the app's bus. Every registered
    /// IBackgroundBehavior is attached once when the app starts; a behaviour that is done for good
    /// calls onDetach with itself so its owner can drop it.
    /// </summary>
    public interface IBackgroundBehavior
    {
        void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach);
    }
}
