namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Where a configuration source is read: an embedded resource of the device (app) assembly, or
    /// a file beside the app.
    /// </summary>
    public enum ConfigurationLocation
    {
        DeviceAssembly,
        Local
    }
}
