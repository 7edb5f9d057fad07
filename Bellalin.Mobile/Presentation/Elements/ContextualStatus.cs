/*
 * Kinds of contextual notice, used by ElementContextualNotificationViewModel.Status.
 */
using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ContextualStatus
    {
        Info,
        Warning,
    }
}
