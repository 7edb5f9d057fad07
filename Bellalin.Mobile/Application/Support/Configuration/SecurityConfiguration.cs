namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Whether the platform's security checks (e.g. on screenshots, rooted devices) are on.
    /// </summary>
    public class SecurityConfiguration
    {
        public bool IsSecure { get; set; }
    }
}
