/*
 * Builds a name-to-type table of test shortcuts once, when constructed, by scanning the given
 * assemblies for concrete IBddShortcut classes that carry BddShortcutAttribute. TakeShortcut then
 * looks up a name, has the app's container construct a new instance and awaits it with the
 * optional JSON data. The container is read only when TakeShortcut is called, so a runner can be
 * created before the container exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Testing.Bdd.Shortcut
{
    /// <summary>
    /// Finds the [BddShortcut] classes in the given assemblies and takes one by its name; the
    /// shortcut is built through the app's container, which must have been set up.
    /// </summary>
    public class BddShortcutRunner
    {
        private readonly IReadOnlyDictionary<string, Type> _shortcuts;

        public BddShortcutRunner(params Assembly[] assemblies)
        {
            // The comparer is ordinal, so shortcut names are case-sensitive.
            var shortcuts = new Dictionary<string, Type>(StringComparer.Ordinal);
            // Distinct keeps an assembly passed twice from registering each of its shortcuts twice
            // and then throwing on the repeated name.
            foreach (var type in assemblies.Distinct().SelectMany(LoadableTypes))
            {
                var attribute = type.GetCustomAttribute<BddShortcutAttribute>();
                if (attribute == null || type.IsAbstract || !typeof(IBddShortcut).IsAssignableFrom(type))
                    continue;
                if (shortcuts.TryGetValue(attribute.Name, out var other))
                    throw new BddShortcutException($"Shortcut name \"{attribute.Name}\" is used by both {other.FullName} and {type.FullName}");
                shortcuts.Add(attribute.Name, type);
            }
            _shortcuts = shortcuts;
        }

        public IEnumerable<string> Names => _shortcuts.Keys;

        public async Task TakeShortcut(string name, JObject data = null)
        {
            // A null name is looked up as the empty string, so the lookup cannot throw
            // ArgumentNullException.
            if (!_shortcuts.TryGetValue(name ?? string.Empty, out var type))
                throw new BddShortcutException($"No shortcut is named \"{name}\"");
            var container = AppContainerProxy.Instance
                ?? throw new BddShortcutException("The app's container is not set up yet");
            var shortcut = (IBddShortcut)container.Construct(type);
            await shortcut.TakeShortcut(data);
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // If some types fail to load, the ones that did load are still scanned; the slots
                // for the failed types are null and are filtered out.
                return e.Types.Where(t => t != null);
            }
        }
    }
}
