namespace Bellalin.Mobile.Application.Support.Diagnostics.Crash
{
    public enum PreviousSessionCrashStatus
    {
        /// <summary>
        /// The platform could not tell whether the previous session crashed.
        /// </summary>
        Unknown,
        NotCrashed,
        Crashed
    }
}
