using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// Reads configuration sections from a JSON source and registers each result in the container
    /// as a single instance, so it can be injected.
    /// </summary>
    public interface IConfigurationLoader
    {
        /// <summary>
        /// Reads the section named after T.
        /// </summary>
        T LoadConfiguration<T>(string source, ConfigurationLocation location) where T : class;

        /// <summary>
        /// Reads the given section; when its name differs from T's, the result is registered under
        /// that name, so several sections of one type can be told apart.
        /// </summary>
        T LoadConfiguration<T>(string source, string sectionName, ConfigurationLocation location) where T : class;

        /// <summary>
        /// Reads the section named after T inside the platform's section (e.g. "Android").
        /// </summary>
        T LoadConfiguration<T>(string source, Platform platform, ConfigurationLocation location) where T : class;

        /// <summary>
        /// Registers a configuration built in code.
        /// </summary>
        T LoadConfiguration<T>(T configuration) where T : class;
    }
}
