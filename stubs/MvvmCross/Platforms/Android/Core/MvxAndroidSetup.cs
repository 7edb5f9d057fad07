// Stand-in of MvvmCross (small working replacement): the Android setup over the core MvxSetup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// The Android setup. PlatformInitialize gives it the Application; then, as soon as the IoC
    /// provider exists (before any InitializeFirstChance), it registers the Android services:
    /// IMvxAndroidGlobals, the activity tracker (IMvxAndroidCurrentTopActivity,
    /// IMvxAndroidActivityLifetimeListener, IMvxAndroidActivityList), IMvxChildViewModelCache,
    /// IMvxMainThreadDispatcher and the view presenter (IMvxViewPresenter and
    /// IMvxAndroidViewPresenter, built by CreateViewPresenter when first resolved).
    /// InitializeViewLookup adds to IMvxViewsContainer every view found in GetViewAssemblies
    /// whose ViewModel property names a concrete view model type; explicit pairings added later
    /// replace them.
    /// </summary>
    public abstract class MvxAndroidSetup : MvvmCross.Core.MvxSetup
    {
        MvxAndroidActivityTracker _activityTracker;

        /// <summary>The Application (or its context) the setup runs in.</summary>
        public Context ApplicationContext { get; private set; }

        public virtual void PlatformInitialize(Context applicationContext)
        {
            ApplicationContext = applicationContext ?? throw new ArgumentNullException(nameof(applicationContext));
            if (_activityTracker == null)
            {
                _activityTracker = CreateActivityTracker();
                (applicationContext as Application)?.RegisterActivityLifecycleCallbacks(_activityTracker);
            }
        }

        protected virtual MvxAndroidActivityTracker CreateActivityTracker() => new MvxAndroidActivityTracker();

        protected override IMvxIoCProvider CreateIocProvider()
        {
            var provider = base.CreateIocProvider();
            RegisterPlatformServices(provider);
            return provider;
        }

        protected virtual void RegisterPlatformServices(IMvxIoCProvider provider)
        {
            if (ApplicationContext == null)
                throw new InvalidOperationException("PlatformInitialize(applicationContext) must run before the Android setup initializes");

            provider.RegisterSingleton<IMvxAndroidGlobals>(new MvxAndroidGlobals(ApplicationContext));
            provider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(_activityTracker);
            provider.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(_activityTracker);
            provider.RegisterSingleton<IMvxAndroidActivityList>(_activityTracker);
            provider.RegisterSingleton<IMvxChildViewModelCache>(new MvxChildViewModelCache());
            provider.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());

            IMvxAndroidViewPresenter presenter = null;
            var gate = new object();
            Func<IMvxAndroidViewPresenter> getPresenter = () =>
            {
                lock (gate)
                    return presenter ?? (presenter = CreateViewPresenter());
            };
            provider.RegisterSingleton<IMvxAndroidViewPresenter>(() => getPresenter());
            provider.RegisterSingleton<IMvxViewPresenter>(() => getPresenter());
        }

        /// <summary>The presenter that shows views; override to use a derived one (add hint handlers there).</summary>
        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter();

        /// <summary>The assemblies searched for views: by default the one of the concrete setup type (the app).</summary>
        protected virtual IEnumerable<Assembly> GetViewAssemblies() => new[] { GetType().Assembly };

        protected override void InitializeViewLookup()
        {
            base.InitializeViewLookup();
            var container = IoCProvider.Resolve<IMvxViewsContainer>();
            foreach (var pair in FindViewsByViewModelProperty(GetViewAssemblies()))
                container.Add(pair.Key, pair.Value);
        }

        /// <summary>
        /// View model type -> view type for each concrete view (IMvxView) whose most derived
        /// ViewModel property has a concrete view model type; a view whose ViewModel property is
        /// only a base type pairs by name, as MvvmCross does (FooView shows FooViewModel). A view
        /// model with several such views gets none (ambiguous: an explicit pairing must choose).
        /// </summary>
        public static IDictionary<Type, Type> FindViewsByViewModelProperty(IEnumerable<Assembly> assemblies)
        {
            var found = new Dictionary<Type, Type>();
            var ambiguous = new HashSet<Type>();
            assemblies = (assemblies ?? Enumerable.Empty<Assembly>()).Where(a => a != null).Distinct().ToList();
            var byName = assemblies.SelectMany(LoadableTypes).Where(t => !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters && typeof(IMvxViewModel).IsAssignableFrom(t))
                .GroupBy(t => t.Name).Where(g => g.Count() == 1).ToDictionary(g => g.Key, g => g.Single());
            foreach (var assembly in assemblies)
            {
                foreach (var type in LoadableTypes(assembly))
                {
                    if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters || !typeof(IMvxView).IsAssignableFrom(type))
                        continue;
                    var viewModelType = DeclaredViewModelType(type);
                    if (viewModelType != null && (viewModelType.IsAbstract || viewModelType.IsInterface)
                        && byName.TryGetValue(type.Name + "Model", out var named) && viewModelType.IsAssignableFrom(named))
                        viewModelType = named;
                    if (viewModelType == null || viewModelType.IsAbstract || viewModelType.IsInterface || !typeof(IMvxViewModel).IsAssignableFrom(viewModelType))
                        continue;
                    if (found.ContainsKey(viewModelType))
                        ambiguous.Add(viewModelType);
                    else
                        found[viewModelType] = type;
                }
            }
            foreach (var viewModelType in ambiguous)
                found.Remove(viewModelType);
            return found;
        }

        static Type DeclaredViewModelType(Type viewType)
        {
            for (var t = viewType; t != null && t != typeof(object); t = t.BaseType)
            {
                var property = t.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property.PropertyType;
            }
            return null;
        }

        static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }

    /// <summary>An Android setup whose app is a TApplication built through the IoC provider.</summary>
    public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup
        where TApplication : class, IMvxApplication, new()
    {
        protected override IMvxApplication CreateApp() => IoCProvider.IoCConstruct<TApplication>();

        /// <summary>The app's assembly, and the setup's own.</summary>
        protected override IEnumerable<Assembly> GetViewAssemblies()
            => base.GetViewAssemblies().Concat(new[] { typeof(TApplication).Assembly }).Distinct();
    }
}
