using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ScoreStatus
    {
        Good,
        High,
        Low,
        Medium,
        Ok,
        Poor,
    }
}
