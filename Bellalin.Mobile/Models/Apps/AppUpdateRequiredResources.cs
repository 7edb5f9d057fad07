using Bellalin.Mobile.ViewModels.Operations;

namespace Bellalin.Mobile.Models.Apps
{
    /// <summary>
    /// The framework's texts for IAppUpdateRequiredResources.
    /// </summary>
    public class AppUpdateRequiredResources : IAppUpdateRequiredResources
    {
        public string Title => AccountOperationStrings.UpdateRequiredTitle;
    }
}
