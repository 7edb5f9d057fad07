/*
 * Ways an address can be laid out, with one choice: multi-line.
 */
using System;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    public enum AddressDisplayType
    {
        MultiLine,
    }
}
