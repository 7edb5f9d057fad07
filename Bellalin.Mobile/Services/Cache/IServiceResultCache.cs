namespace Bellalin.Mobile.Services.Cache
{
    /// <summary>
    /// Results of server calls kept for reuse; purged when the user logs out.
    /// </summary>
    public interface IServiceResultCache
    {
        void Purge();
    }
}
