using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bellalin.Mobile.Application.Support.Mvx.App;
using Bellalin.Mobile.ViewModels.BottomNavigation;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace Bellalin.Mobile.Application.Support.Mvx.Droid.Setup
{
    /// <summary>
    /// The framework's Android setup. AssemblyLoader hands the application the framework's Android
    /// assembly, whose platform module registers the Android implementations of the framework's
    /// platform interfaces. After the app is initialized, InitializeLookupDictionary builds the
    /// view model -> view map (each view whose ViewModel property names a concrete view model, in
    /// the app's and this assembly); an app adds its shared views to it there. Element-based view
    /// models left without a view get the plain element screen. The map is given to
    /// IMvxViewsContainer and to the framework's INavigationMap.
    /// </summary>
    public abstract class BaseMvxDroidSetup<TApplication> : MvxAndroidSetup<TApplication>
        where TApplication : class, IMvxApplication, new()
    {
        private IAssemblyLoader _assemblyLoader;

        /// <summary>The platform's assemblies for BaseMvxApplication.Setup.</summary>
        protected IAssemblyLoader AssemblyLoader => _assemblyLoader ?? (_assemblyLoader = CreateAssemblyLoader());

        protected virtual IAssemblyLoader CreateAssemblyLoader() => new DroidAssemblyLoader();

        protected override IEnumerable<Assembly> GetViewAssemblies()
            => base.GetViewAssemblies().Concat(new[] { typeof(BaseMvxDroidSetup<>).Assembly }).Distinct();

        /// <summary>View model type -> view type by convention; an override adds to it (and registers it).</summary>
        protected virtual IDictionary<Type, Type> InitializeLookupDictionary()
        {
            var lookup = new Dictionary<Type, Type>(FindViewsByViewModelProperty(GetViewAssemblies()));
            AddNavigationHubViews(lookup);
            return lookup;
        }

        /// <summary>
        /// The app's navigation hub view models (INavigationHubViewModel) have no view of their
        /// own: each is shown by the framework's NavigationHubView closed over it.
        /// </summary>
        private void AddNavigationHubViews(IDictionary<Type, Type> lookup)
        {
            foreach (var type in ConcreteViewModelTypes().Where(t => !lookup.ContainsKey(t) && typeof(INavigationHubViewModel).IsAssignableFrom(t)))
                lookup[type] = typeof(NavigationHubView<>).MakeGenericType(type);
        }

        /// <summary>
        /// Element-based view models that neither a view nor the app pairs with a view are shown by
        /// the plain element screen (SimpleListBasedElementView).
        /// </summary>
        private void AddPlainElementViews(IDictionary<Type, Type> lookup)
        {
            foreach (var type in ConcreteViewModelTypes().Where(t => !lookup.ContainsKey(t) && typeof(ElementBasedViewModel).IsAssignableFrom(t)))
                lookup[type] = typeof(SimpleListBasedElementView);
        }

        private IEnumerable<Type> ConcreteViewModelTypes()
        {
            var assemblies = GetViewAssemblies().Concat(new[] { typeof(TApplication).Assembly }).Where(a => a != null).Distinct();
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types)
                {
                    if (!type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters && typeof(BaseViewModel).IsAssignableFrom(type))
                        yield return type;
                }
            }
        }

        protected override void InitializeViewLookup()
        {
            base.InitializeViewLookup();

            var lookup = InitializeLookupDictionary() ?? new Dictionary<Type, Type>();
            AddPlainElementViews(lookup);
            IoCProvider.Resolve<IMvxViewsContainer>().AddAll(lookup);
            if (IoCProvider.TryResolve<INavigationMap>(out var navigationMap))
                navigationMap.SetMap(lookup);
        }
    }

    /// <summary>The framework's Android assembly (its platform module) for the application's module search.</summary>
    public class DroidAssemblyLoader : IAssemblyLoader
    {
        public IEnumerable<Assembly> LoadAssemblies() => new[] { typeof(DroidAssemblyLoader).Assembly };
    }
}
