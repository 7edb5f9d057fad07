/*
 * Kinds of sheet option; Neutral is the only member declared.
 */
using System;

namespace Bellalin.Mobile.Presentation.Popup.ViewModels
{
    public enum SheetOptionType
    {
        Neutral,
    }
}
