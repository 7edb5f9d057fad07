/*
 * Event arguments for the retirement age change success step, carrying which event happened;
 * EventType cannot change after construction.
 */
using System;

namespace Bellalin.Mobile.ViewModels
{
    public class YourRetirementAgeMakeAChangeSuccessEventArgs : EventArgs
    {
        public YourRetirementAgeMakeAChangeSuccessEventArgs(YourRetirementAgeMakeAChangeSuccessEventType eventType)
        {
            EventType = eventType;
        }

        public YourRetirementAgeMakeAChangeSuccessEventType EventType { get; }
    }
}
