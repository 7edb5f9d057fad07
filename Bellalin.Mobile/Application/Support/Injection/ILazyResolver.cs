namespace Bellalin.Mobile.Application.Support.Injection
{
    /// <summary>
    /// Resolves from the container when asked, not when the holder is built, so a holder can pick
    /// one of several named registrations at run time.
    /// </summary>
    public interface ILazyResolver
    {
        T Resolve<T>(string name = null);
    }
}
