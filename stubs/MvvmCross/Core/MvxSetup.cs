// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Core
{
    /// <summary>
    /// Wires MvvmCross up, platform-neutral part (a platform setup derives from it):
    /// primary = a fresh IoC provider, then InitializeFirstChance;
    /// secondary = views container and navigation service registered, CreateApp, the app registered
    /// as IMvxApplication and initialized, InitializeViewLookup, then InitializeLastChance.
    /// Each part runs once. Starting the app (IMvxAppStart) is left to the platform.
    /// </summary>
    public abstract class MvxSetup
    {
        readonly object _gate = new object();
        bool _primaryDone;
        bool _secondaryDone;

        protected IMvxIoCProvider IoCProvider { get; private set; }

        public IMvxApplication Application { get; private set; }

        public void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            lock (_gate)
            {
                if (_primaryDone) return;
                _primaryDone = true;
                IoCProvider = CreateIocProvider();
                InitializeFirstChance();
            }
        }

        public virtual void InitializeSecondary()
        {
            InitializePrimary();
            lock (_gate)
            {
                if (_secondaryDone) return;
                _secondaryDone = true;
                IoCProvider.RegisterSingleton<IMvxViewsContainer>(CreateViewsContainer());
                IoCProvider.RegisterSingleton<IMvxNavigationService>(CreateNavigationService());
                Application = CreateApp();
                IoCProvider.RegisterSingleton<IMvxApplication>(Application);
                Application.Initialize();
                InitializeViewLookup();
                InitializeLastChance();
            }
        }

        protected abstract IMvxApplication CreateApp();

        /// <summary>Makes a fresh provider the current one (Mvx.IoCProvider).</summary>
        protected virtual IMvxIoCProvider CreateIocProvider() => MvxIoCProvider.Initialize();

        protected virtual IMvxViewsContainer CreateViewsContainer() => new MvxViewsContainer();

        protected virtual IMvxNavigationService CreateNavigationService() => new MvxNavigationService(IoCProvider);

        protected virtual void InitializeFirstChance() { }

        /// <summary>Runs after the app is initialized: fill IMvxViewsContainer here.</summary>
        protected virtual void InitializeViewLookup() { }

        protected virtual void InitializeLastChance() { }
    }
}
