// Stand-in of MvvmCross (small working replacement): the activity base of MvvmCross views (on AppCompatActivity).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Exceptions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// An activity showing a view model. OnCreate makes sure the setup has run, takes the view
    /// model the presenter left for it (its key is in the Intent: the very instance navigation
    /// built) and reads the presentation values, all before the subclass's OnCreate code runs
    /// (it calls base.OnCreate first). An activity started without one (by the system) gets a new
    /// view model of the Intent's view model type or of TViewModel, built through the IoC provider
    /// and prepared. The view model hears the lifecycle: OnCreate -> ViewCreated, OnStart ->
    /// ViewAppearing, OnResume -> ViewAppeared, OnPause -> ViewDisappearing, OnStop ->
    /// ViewDisappeared, OnDestroy -> ViewDestroy(IsFinishing).
    /// </summary>
    public abstract class MvxActivity : AppCompatActivity, IMvxAndroidView
    {
        IMvxViewModel _viewModel;
        IMvxBindingContext _bindingContext;

        protected MvxActivity()
        {
            _bindingContext = new MvxAndroidBindingContext(this, () => LayoutInflater);
        }

        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set => _bindingContext = value ?? throw new ArgumentNullException(nameof(value));
        }

        public object DataContext
        {
            get => _bindingContext.DataContext;
            set => _bindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                if (ReferenceEquals(_viewModel, value))
                    return;
                var expected = ViewModelType;
                if (value != null && expected != null && !expected.IsInstanceOfType(value))
                    throw new MvxException($"{GetType().Name} shows {expected.Name} view models, not {value.GetType().Name}");
                _viewModel = value;
                _bindingContext.DataContext = value;
                OnViewModelSet();
            }
        }

        /// <summary>The presentation values of the request that showed this activity (empty when none).</summary>
        public IDictionary<string, string> PresentationValues { get; private set; } = new Dictionary<string, string>();

        /// <summary>The view model type this activity shows, when it is fixed (the generic version's TViewModel).</summary>
        protected virtual Type ViewModelType => null;

        protected virtual void OnViewModelSet() { }

        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidSetupSingletonAccess.EnsureSetupInitialized(this);
            PresentationValues = MvxIntentExtras.GetPresentationValues(Intent);
            if (ViewModel == null)
                ViewModel = MvxViewModelIntentLoader.Load(Intent, ViewModelType);
            base.OnCreate(bundle);
            LifetimeListener?.OnCreate(this, bundle);
            ViewModel?.ViewCreated();
        }

        protected override void OnStart()
        {
            base.OnStart();
            LifetimeListener?.OnStart(this);
            ViewModel?.ViewAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            LifetimeListener?.OnResume(this);
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            base.OnPause();
            LifetimeListener?.OnPause(this);
            ViewModel?.ViewDisappearing();
        }

        protected override void OnStop()
        {
            base.OnStop();
            LifetimeListener?.OnStop(this);
            ViewModel?.ViewDisappeared();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            LifetimeListener?.OnDestroy(this);
            ViewModel?.ViewDestroy(IsFinishing);
        }

        static IMvxAndroidActivityLifetimeListener LifetimeListener
            => MvvmCross.IoC.MvxIoCProvider.Instance != null
               && MvvmCross.IoC.MvxIoCProvider.Instance.TryResolve<IMvxAndroidActivityLifetimeListener>(out var listener)
                ? listener
                : null;
    }

    /// <summary>An activity showing a TViewModel.</summary>
    public abstract class MvxActivity<TViewModel> : MvxActivity, IMvxView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        protected override Type ViewModelType => typeof(TViewModel);
    }

    /// <summary>Finds the view model an Intent carries (see MvxIntentExtras).</summary>
    public static class MvxViewModelIntentLoader
    {
        /// <summary>
        /// The cached instance whose key the Intent carries (taken out of the cache), else a new
        /// view model of the Intent's type or of fallbackType (when concrete), else null.
        /// </summary>
        public static IMvxViewModel Load(Intent intent, Type fallbackType)
        {
            var provider = MvvmCross.IoC.MvxIoCProvider.Instance;
            if (provider == null)
                return null;

            if (intent != null && intent.HasExtra(MvxIntentExtras.ViewModelInstanceKey)
                && provider.TryResolve<IMvxChildViewModelCache>(out var cache))
            {
                var key = intent.GetIntExtra(MvxIntentExtras.ViewModelInstanceKey, 0);
                var cached = cache.Get(key);
                if (cached != null)
                {
                    cache.Remove(key);
                    return cached;
                }
            }

            var typeName = intent?.GetStringExtra(MvxIntentExtras.ViewModelTypeKey);
            var type = (string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false)) ?? fallbackType;
            if (type == null || type.IsAbstract || type.IsInterface || !typeof(IMvxViewModel).IsAssignableFrom(type))
                return null;

            var viewModel = (IMvxViewModel)provider.IoCConstruct(type);
            viewModel.Prepare();
            try
            {
                viewModel.InitializeTask = viewModel.Initialize() ?? System.Threading.Tasks.Task.CompletedTask;
            }
            catch (Exception e)
            {
                viewModel.InitializeTask = System.Threading.Tasks.Task.FromException(e);
            }
            return viewModel;
        }
    }

    static class MvxAndroidSetupSingletonAccess
    {
        /// <summary>Runs the setup if the Application has created it and it has not run yet.</summary>
        public static void EnsureSetupInitialized(Context context)
        {
            var singleton = Core.MvxAndroidSetupSingleton.Instance;
            if (singleton == null && context?.ApplicationContext != null && Core.MvxAndroidSetupSingleton.HasSetupType)
                singleton = Core.MvxAndroidSetupSingleton.EnsureSingletonAvailable(context.ApplicationContext);
            singleton?.EnsureInitialized();
        }
    }
}
