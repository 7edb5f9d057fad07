/*
 * Every LoadConfiguration overload runs the same pipeline: Read returns the parsed JSON source,
 * ReadSection picks one section and converts it to T, and Register puts the result in the
 * container before returning it. Parsed sources are cached in _sources under _lock, so later
 * sections from the same source cost no further I/O. Missing sources or sections, and invalid
 * JSON, all surface as ConfigurationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Application.Support.Configuration
{
    /// <summary>
    /// A source is a JSON object whose top-level properties are the sections, e.g.
    /// { "ServerConfiguration": { ... }, "Android": { "FirebaseConfiguration": { ... } } }.
    /// It is found as an embedded resource of the device assembly whose name ends with the source
    /// name, or as a file: the path itself, or the name in the app's folder or its Assets folder.
    /// The given location is tried first and the other one after it. Each source is read once.
    /// </summary>
    public class ConfigurationLoader : IConfigurationLoader
    {
        private const string AssetsFolder = "Assets";

        private readonly IAppContainer _container;
        private readonly Assembly _deviceAssembly;
        /// <summary>
        /// Keyed by location plus source name, ignoring case, so "Local:App.json" and
        /// "Local:app.json" share one entry, while the same source read through DeviceAssembly and
        /// through Local is parsed and cached twice.
        /// </summary>
        private readonly Dictionary<string, JObject> _sources = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Guards _sources; the whole lookup, including file and resource I/O, runs inside it, so a
        /// source is never parsed twice by racing callers.
        /// </summary>
        private readonly object _lock = new object();

        public ConfigurationLoader(IAppContainer container, Assembly deviceAssembly)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
            // When the entry assembly is also null, ReadResource returns null and only files are
            // tried.
            _deviceAssembly = deviceAssembly ?? Assembly.GetEntryAssembly();
        }

        /// <summary>
        /// The section and the container registration both use T's name; the registration is
        /// unnamed.
        /// </summary>
        public T LoadConfiguration<T>(string source, ConfigurationLocation location) where T : class
            => Register(ReadSection<T>(Read(source, location), typeof(T).Name, source), null);

        public T LoadConfiguration<T>(string source, string sectionName, ConfigurationLocation location) where T : class
        {
            // A null or empty section name behaves exactly like the overload without one.
            if (string.IsNullOrEmpty(sectionName))
                return LoadConfiguration<T>(source, location);
            var configuration = ReadSection<T>(Read(source, location), sectionName, source);
            // Lookup ignores case but this comparison does not: for T = ServerConfiguration,
            // "serverConfiguration" reads the same section yet is registered under the name
            // "serverConfiguration".
            return Register(configuration, sectionName == typeof(T).Name ? null : sectionName);
        }

        public T LoadConfiguration<T>(string source, Platform platform, ConfigurationLocation location) where T : class
        {
            var platformName = platform.ToString();
            // The platform's value must be a JSON object; a missing key, or a string or array,
            // throws.
            if (!(Read(source, location).GetValue(platformName, StringComparison.OrdinalIgnoreCase) is JObject platformSection))
                throw new ConfigurationException($"The configuration source \"{source}\" has no \"{platformName}\" section");
            // Messages name the nested source, e.g. "app.json/Android".
            return Register(ReadSection<T>(platformSection, typeof(T).Name, source + "/" + platformName), null);
        }

        public T LoadConfiguration<T>(T configuration) where T : class
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            return Register(configuration, null);
        }

        /// <summary>
        /// Each overload ends here, so whatever a caller receives is also what the container
        /// injects.
        /// </summary>
        private T Register<T>(T configuration, string name) where T : class
        {
            _container.RegisterInstance(configuration, name);
            return configuration;
        }

        private static T ReadSection<T>(JObject source, string sectionName, string sourceName)
        {
            var section = source.GetValue(sectionName, StringComparison.OrdinalIgnoreCase);
            // An explicit JSON null counts as a missing section.
            if (section == null || section.Type == JTokenType.Null)
                throw new ConfigurationException($"The configuration source \"{sourceName}\" has no \"{sectionName}\" section");
            // The throw for a null result sits inside this try but is not a JsonException, so it
            // passes the catch unchanged.
            try
            {
                // Converted with Json.NET's default serializer: properties unknown to T are
                // ignored and absent ones keep T's defaults.
                var configuration = section.ToObject<T>();
                if (configuration == null)
                    throw new ConfigurationException($"The \"{sectionName}\" section of \"{sourceName}\" is empty");
                return configuration;
            }
            catch (JsonException e)
            {
                // A Json.NET conversion failure, e.g. text where an int is expected, is rethrown
                // with the section and type named.
                throw new ConfigurationException($"The \"{sectionName}\" section of \"{sourceName}\" is not a valid {typeof(T).Name}: {e.Message}", e);
            }
        }

        private JObject Read(string source, ConfigurationLocation location)
        {
            if (string.IsNullOrEmpty(source)) throw new ArgumentNullException(nameof(source));
            lock (_lock)
            {
                // e.g. Local with "app.json" gives "Local:app.json".
                var key = location + ":" + source;
                if (_sources.TryGetValue(key, out var cached))
                    return cached;

                // The requested location is tried first; the other is the fallback.
                var text = location == ConfigurationLocation.DeviceAssembly
                    ? ReadResource(source) ?? ReadFile(source)
                    : ReadFile(source) ?? ReadResource(source);
                // Nothing is cached on failure, so a later call searches again.
                if (text == null)
                    throw new ConfigurationException($"The configuration source \"{source}\" was found neither as a resource of {_deviceAssembly?.GetName().Name ?? "the device assembly"} nor as a file");
                try
                {
                    // Only a successful parse is cached; a top-level array or malformed text makes
                    // Parse throw.
                    var parsed = JObject.Parse(text);
                    _sources[key] = parsed;
                    return parsed;
                }
                catch (JsonException e)
                {
                    throw new ConfigurationException($"The configuration source \"{source}\" is not a JSON object: {e.Message}", e);
                }
            }
        }

        private string ReadResource(string source)
        {
            if (_deviceAssembly == null)
                return null;
            // Only the file-name part is matched, so "Configs/app.json" finds a resource named
            // "X.Resources.app.json"; when several names match, the first in manifest order wins.
            var fileName = Path.GetFileName(source);
            var resourceName = _deviceAssembly.GetManifestResourceNames()
                .FirstOrDefault(n => n.Equals(fileName, StringComparison.OrdinalIgnoreCase)
                    || n.EndsWith("." + fileName, StringComparison.OrdinalIgnoreCase)
                    || n.EndsWith("/" + fileName, StringComparison.OrdinalIgnoreCase));
            if (resourceName == null)
                return null;
            using (var stream = _deviceAssembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private static string ReadFile(string source)
        {
            // A rooted path is used as given; a relative one is tried against the app folder, its
            // Assets folder, then the current directory, and the first existing file wins.
            var candidates = Path.IsPathRooted(source)
                ? new[] { source }
                : new[]
                {
                    Path.Combine(AppContext.BaseDirectory, source),
                    Path.Combine(AppContext.BaseDirectory, AssetsFolder, source),
                    Path.Combine(Directory.GetCurrentDirectory(), source)
                };
            var path = candidates.FirstOrDefault(File.Exists);
            // No file yields null, letting Read fall back to the other location.
            return path == null ? null : File.ReadAllText(path);
        }
    }
}
