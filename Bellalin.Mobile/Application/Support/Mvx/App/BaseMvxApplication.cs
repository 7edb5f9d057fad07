/*
 * Setup stores what the platform hands over, Initialize consumes those fields and Startup reads
 * Container, so they must run in that order. The container is published to AppContainerProxy
 * before any configuration or module runs, so code reached during registration can already find
 * it. Module assemblies and their modules are taken in a fixed order, so the same inputs give the
 * same registration sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.Application.Support.Mvx.App
{
    /// <summary>
    /// The app's MvvmCross application. Initialize builds the container (AppContainerProxy.Instance),
    /// loads the configuration (LoadAppConfiguration, then the platform's part), then runs every
    /// module (IModule) found in: the framework assembly, the platform's assemblies
    /// (IAssemblyLoader), the app's assembly and the device assembly, in that order, each
    /// assembly's modules by full type name. Startup starts the app engine.
    /// </summary>
    public abstract class BaseMvxApplication : MvxApplication
    {
        private IAssemblyLoader _assemblyLoader;
        private Assembly _deviceAssembly;
        private InjectionConfiguration _injectionConfiguration;
        private Action<IConfigurationLoader> _platformSpecificConfig;

        /// <summary>
        /// Null until Initialize runs; Startup depends on it being set.
        /// </summary>
        protected IAppContainer Container { get; private set; }

        /// <summary>
        /// Called by the platform setup before Initialize; the device assembly holds the embedded
        /// configuration (ConfigurationLocation.DeviceAssembly).
        /// </summary>
        public virtual void Setup(IAssemblyLoader assemblyLoader, Assembly deviceAssembly, InjectionConfiguration injectionConfiguration)
        {
            _assemblyLoader = assemblyLoader;
            _deviceAssembly = deviceAssembly;
            _injectionConfiguration = injectionConfiguration;
        }

        /// <summary>
        /// Kept and run after LoadAppConfiguration.
        /// </summary>
        public virtual void SetupPlatformSpecificConfig(Action<IConfigurationLoader> platformSpecificConfig)
            => _platformSpecificConfig = platformSpecificConfig;

        public override void Initialize()
        {
            base.Initialize();

            var container = CreateContainer();
            Container = container;
            AppContainerProxy.Initialize(container);

            // Without a device assembly from Setup, the entry assembly is read instead.
            var configurationLoader = new ConfigurationLoader(container, _deviceAssembly ?? Assembly.GetEntryAssembly());
            // Registered before any module runs, so modules can resolve the same loader the app
            // configuration went through.
            container.RegisterInstance<IConfigurationLoader>(configurationLoader);
            LoadAppConfiguration(configurationLoader);
            // Runs after the app's own configuration, and only if SetupPlatformSpecificConfig was
            // called.
            _platformSpecificConfig?.Invoke(configurationLoader);

            RegisterModules(container);
        }

        public override async Task Startup()
        {
            await base.Startup();
            // The engine is resolved only now, after every module has registered, so a later
            // module's IAppEngine registration is the one started.
            await Container.GetInstance<IAppEngine>().Start();
        }

        protected virtual IAppContainer CreateContainer() => new AppContainer();

        protected virtual void LoadAppConfiguration(IConfigurationLoader configLoader)
        {
        }

        protected virtual IEnumerable<Assembly> ModuleAssemblies()
        {
            var assemblies = new List<Assembly> { typeof(BaseMvxApplication).Assembly };
            if (_assemblyLoader != null)
                assemblies.AddRange(_assemblyLoader.LoadAssemblies() ?? Enumerable.Empty<Assembly>());
            assemblies.Add(GetType().Assembly);
            if (_deviceAssembly != null)
                assemblies.Add(_deviceAssembly);
            // Null entries are dropped and repeats removed, so an assembly listed twice, for
            // example the app's assembly also passed as the device assembly, is scanned once.
            return assemblies.Where(a => a != null).Distinct();
        }

        private void RegisterModules(IAppContainer container)
        {
            foreach (var assembly in ModuleAssemblies())
            {
                // Keeps concrete, closed IModule classes with a public parameterless constructor,
                // which Activator.CreateInstance below needs. The ordinal sort puts "App.B" before
                // "App.a", since 'B' (66) precedes 'a' (97).
                var modules = LoadableTypes(assembly)
                    .Where(t => typeof(IModule).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                        && t.GetConstructor(Type.EmptyTypes) != null)
                    .OrderBy(t => t.FullName, StringComparer.Ordinal);
                foreach (var moduleType in modules)
                {
                    var module = (IModule)Activator.CreateInstance(moduleType);
                    module.RegisterWithContainer(container, _injectionConfiguration);
                }
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // GetTypes throws when some types fail to load; the loaded ones are still scanned,
                // and the failed ones, returned as null, are skipped.
                return e.Types.Where(t => t != null);
            }
        }
    }
}
