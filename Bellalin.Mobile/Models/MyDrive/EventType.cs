/*
 * Kinds of driving event, listed alphabetically from Acceleration 0 to Speed 4.
 */
using System;

namespace Bellalin.Mobile.Models.MyDrive
{
    public enum EventType
    {
        Acceleration,
        Braking,
        Cornering,
        PhoneDistraction,
        Speed,
    }
}
