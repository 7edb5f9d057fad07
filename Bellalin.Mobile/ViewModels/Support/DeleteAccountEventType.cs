/*
 * What the user tapped on the deletion form.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Support
{
    public enum DeleteAccountEventType
    {
        SubmitTapped,
        CloseTapped,
    }
}
