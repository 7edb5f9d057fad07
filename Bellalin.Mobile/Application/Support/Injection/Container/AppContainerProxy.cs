using System.Threading;

namespace Bellalin.Mobile.Application.Support.Injection.Container
{
    /// <summary>
    /// Static access to the app's container for code that is not built by it (views, activities,
    /// BDD shortcuts). Null until the application has created its container.
    /// </summary>
    public static class AppContainerProxy
    {
        private static IAppContainer _instance;

        public static IAppContainer Instance => Volatile.Read(ref _instance);

        public static void Initialize(IAppContainer container) => Volatile.Write(ref _instance, container);
    }
}
