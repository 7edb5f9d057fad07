/*
 * Kind of a HeaderDisplayData; Dynamic is the only value and the default.
 */
using System;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public enum HeaderType
    {
        Dynamic,
    }
}
