using System;

namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// A part of the driving score. The score summary names two parts differently from the views
    /// and insights, so those names are aliases of one value each.
    /// </summary>
    public enum SubScoreType
    {
        Acceleration,
        Braking,
        Cornering,
        PhoneDistraction,
        Speed,
        DistractedDriving = PhoneDistraction,
        Speeding = Speed,
    }
}
