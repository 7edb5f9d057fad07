/*
 * The kinds of user action a policy help screen can report.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Help
{
    public enum HelpPolicyEventType
    {
        CallAction,
        OnSetNumberCall,
        OnSetNumberInternet,
        OpenMessageAction,
        Website,
    }
}
