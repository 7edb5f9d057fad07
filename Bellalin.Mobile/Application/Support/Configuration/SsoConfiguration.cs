namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// The signed-in hand-off to the insurer's web site (section "SsoConfiguration"); read by the web journeys.
    /// </summary>
    public class SsoConfiguration
    {
    }
}
