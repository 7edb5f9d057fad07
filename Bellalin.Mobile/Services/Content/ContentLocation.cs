namespace Bellalin.Mobile.Services.Content
{
    /// <summary>
    /// Where content may come from: the local copy when it is still valid, else the content server.
    /// </summary>
    public enum ContentLocation
    {
        LocalOrRemote
    }
}
