namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// The app's OAuth client at the insurer's sign-in server (section "OAuthConfiguration"); its settings are read by the sign-in service.
    /// </summary>
    public class OAuthConfiguration
    {
    }
}
