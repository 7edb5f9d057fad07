/*
 * Carries which help screen tap or action a UserEvent reports.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Help
{
    public class HelpPolicyEventArgs : EventArgs
    {
        public HelpPolicyEventArgs(HelpPolicyEventType type)
        {
            Type = type;
        }

        public HelpPolicyEventType Type { get; }
    }
}
