namespace Bellalin.Mobile.Application.Support.Injection
{
    /// <summary>
    /// Resolves a T (by name, when several are registered) from the container when asked.
    /// </summary>
    public interface ILazyResolver<T>
    {
        T Resolve(string name = null);
    }
}
