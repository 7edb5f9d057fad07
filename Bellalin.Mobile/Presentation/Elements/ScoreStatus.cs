using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// How good a driving score is. The score converter and the views name the same three bands
    /// differently, so those names are aliases of one value each.
    /// </summary>
    public enum ScoreStatus
    {
        Good,
        Low,
        Medium,
        High = Good,
        Ok = Medium,
        Poor = Low,
    }
}
