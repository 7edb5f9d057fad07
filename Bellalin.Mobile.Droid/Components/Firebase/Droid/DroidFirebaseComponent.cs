namespace Bellalin.Mobile.Components.Firebase.Droid
{
    /// <summary>
    /// Firebase (remote config, messaging) on the device. Google Play services are not on this
    /// device, so Firebase is never available and starts nothing.
    /// </summary>
    public class DroidFirebaseComponent
    {
        public bool IsAvailable => false;
    }
}
