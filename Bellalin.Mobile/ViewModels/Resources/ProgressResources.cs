namespace Bellalin.Mobile.ViewModels.Resources
{
    /// <summary>
    /// The framework's texts for IProgressResources, from the ProgressResourcesStrings string table.
    /// </summary>
    public class ProgressResources : IProgressResources
    {
        public string FirstLoadingMessage => ProgressResourcesStrings.FirstLoadingMessage;
    }
}
