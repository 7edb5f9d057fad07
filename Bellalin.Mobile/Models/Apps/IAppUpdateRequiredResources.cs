namespace Bellalin.Mobile.Models.Apps
{
    /// <summary>
    /// The app's texts for the "update required" screen.
    /// </summary>
    public interface IAppUpdateRequiredResources
    {
        string Title { get; }
    }
}
