using System;

namespace Bellalin.Mobile.Models.MyDrive
{
    public enum SubScoreType
    {
        Acceleration,
        Braking,
        Cornering,
        DistractedDriving,
        PhoneDistraction,
        Speed,
        Speeding,
    }
}
