namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// A signed-in session ends after this long without user activity.
    /// </summary>
    public class SessionConfiguration
    {
        public int InactivityTimeoutSeconds { get; set; }
    }
}
