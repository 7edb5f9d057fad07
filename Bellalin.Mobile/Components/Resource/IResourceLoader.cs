namespace Bellalin.Mobile.Components.Resource
{
    /// <summary>
    /// Reads a file the app ships with it (bundled HTML pages and the like).
    /// </summary>
    public interface IResourceLoader
    {
        string LoadText(string assetName);
    }
}
