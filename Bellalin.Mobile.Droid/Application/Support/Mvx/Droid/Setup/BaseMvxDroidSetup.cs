using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bellalin.Mobile.Application.Support.Mvx.App;
using Bellalin.Mobile.ViewModels.Navigation;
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
    /// the app's and this assembly); an app adds its shared views to it there. The map is given
    /// to IMvxViewsContainer and to the framework's INavigationMap.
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
            => new Dictionary<Type, Type>(FindViewsByViewModelProperty(GetViewAssemblies()));

        protected override void InitializeViewLookup()
        {
            base.InitializeViewLookup();

            var lookup = InitializeLookupDictionary() ?? new Dictionary<Type, Type>();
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
