namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Android push (Firebase) settings (section "FirebaseConfiguration" under "Android"); read by the platform push registration.
    /// </summary>
    public class FirebaseConfiguration
    {
    }
}
