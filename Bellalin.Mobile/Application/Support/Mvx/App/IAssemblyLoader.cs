using System.Collections.Generic;
using System.Reflection;

namespace Bellalin.Mobile.Application.Support.Mvx.App
{
    /// <summary>
    /// The platform's assemblies (e.g. the framework's Android part) whose modules the application
    /// runs besides the framework's, the app's and the device assembly's.
    /// </summary>
    public interface IAssemblyLoader
    {
        IEnumerable<Assembly> LoadAssemblies();
    }
}
