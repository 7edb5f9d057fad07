/*
 * Event arguments carrying which retirement age change action was chosen; Type is fixed once
 * constructed.
 */
using System;

namespace Bellalin.Mobile.ViewModels
{
    public class YourRetirementAgeMakeAChangeEventArgs : EventArgs
    {
        public YourRetirementAgeMakeAChangeEventArgs(YourRetirementAgeMakeAChangeEventType type)
        {
            Type = type;
        }

        public YourRetirementAgeMakeAChangeEventType Type { get; }
    }
}
