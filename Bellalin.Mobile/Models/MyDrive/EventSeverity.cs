/*
 * Listed alphabetically: Accident is 0 and Safe is 4, so values don't rank severity.
 */
using System;

namespace Bellalin.Mobile.Models.MyDrive
{
    public enum EventSeverity
    {
        Accident,
        High,
        Medium,
        Nuclear,
        Safe,
    }
}
