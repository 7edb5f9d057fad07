using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace Bellalin.Mobile.Application.Support.Injection.Module
{
    /// <summary>
    /// A set of registrations. The application finds every module (a public class with a
    /// parameterless constructor) in its assemblies and runs them: the framework's first, then the
    /// platform's, then the app's, so an app module can replace a framework registration.
    /// </summary>
    public interface IModule
    {
        void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null);
    }
}
