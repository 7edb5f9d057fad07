using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Repositories.Models.Developer;

namespace Bellalin.Mobile.Repositories.Developer
{
    /// <summary>
    /// Re-applies the developer menu's saved configuration changes when the app engine starts:
    /// each configuration object held by the saved changes replaces the registered instance of its
    /// type, so the app runs with the developer's choices instead of the loaded configuration.
    /// </summary>
    public class DeveloperModeConfigChangesStartUpProcess<T> : IAppEngineStartUpProcess
        where T : DeveloperModeConfigChanges, new()
    {
        private readonly IBasicRepository<DeveloperModeConfigChanges> _configChangesRepository;
        private readonly IAppContainer _container;

        public DeveloperModeConfigChangesStartUpProcess(IBasicRepository<DeveloperModeConfigChanges> configChangesRepository,
            IAppContainer container)
        {
            _configChangesRepository = configChangesRepository;
            _container = container;
        }

        public async Task Run()
        {
            if (!await _configChangesRepository.DoesExist<T>())
            {
                return;
            }

            T changes = await _configChangesRepository.Get<T>();
            if (changes == null)
            {
                return;
            }

            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0);
            foreach (PropertyInfo property in properties)
            {
                // Only the configurations the developer changed are saved; the rest stay null and
                // keep the loaded instance.
                object configuration = property.GetValue(changes);
                if (configuration != null)
                {
                    _container.RegisterInstance(property.PropertyType, configuration);
                }
            }
        }
    }
}
