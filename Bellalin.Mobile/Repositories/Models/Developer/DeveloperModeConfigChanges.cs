namespace Bellalin.Mobile.Repositories.Models.Developer
{
    /// <summary>
    /// Configuration changes made in the developer menu, persisted and re-applied at start-up. Apps
    /// subclass it to carry their own configuration.
    /// </summary>
    public class DeveloperModeConfigChanges
    {
    }
}
