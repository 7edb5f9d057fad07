namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// Says whether the signed-in session is still active (not timed out for inactivity). When one
    /// is registered, BaseViewModel asks it before calling ViewIsVisibleAndSessionActive.
    /// </summary>
    public interface ISessionActivityMonitor
    {
        bool IsSessionActive { get; }
    }
}
