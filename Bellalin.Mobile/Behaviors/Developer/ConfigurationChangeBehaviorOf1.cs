using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models.Developer;

namespace Bellalin.Mobile.Behaviors.Developer
{
    /// <summary>
    /// T is the app's record of developer changes: one property per configuration type that may
    /// be changed (e.g. the app configuration). A changed configuration replaces the registered
    /// instance of its type and is stored in T's property of that type.
    /// </summary>
    public class ConfigurationChangeBehavior<T> : IConfigurationChangeBehavior where T : DeveloperModeConfigChanges, new()
    {
        private readonly IBasicRepository<DeveloperModeConfigChanges> _configChangesRepository;
        private readonly IAppContainer _container;

        public ConfigurationChangeBehavior(IBasicRepository<DeveloperModeConfigChanges> configChangesRepository, IAppContainer container)
        {
            _configChangesRepository = configChangesRepository;
            _container = container;
        }

        public async Task ChangeConfiguration<TConfiguration>(TConfiguration configuration) where TConfiguration : class
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));

            var property = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.CanWrite && p.PropertyType == typeof(TConfiguration));
            if (property == null)
                throw new InvalidOperationException($"{typeof(T).Name} keeps no {typeof(TConfiguration).Name}.");

            var changes = await _configChangesRepository.Get<T>() ?? new T();
            property.SetValue(changes, configuration);
            await _configChangesRepository.Update(changes);

            _container.RegisterInstance(typeof(TConfiguration), configuration);
        }

        public Task ResetConfigurationChanges() => _configChangesRepository.Remove<T>();
    }
}
