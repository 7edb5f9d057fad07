// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    /// <summary>Starts the app once: the application's Startup, then navigation to the first view model.</summary>
    public interface IMvxAppStart
    {
        void Start(object hint = null);
        Task StartAsync(object hint = null);
        bool IsStarted { get; }
        void ResetStart();
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        int _started;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application ?? throw new ArgumentNullException(nameof(application));
            NavigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
        }

        protected IMvxApplication Application { get; }
        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted => Volatile.Read(ref _started) != 0;

        /// <summary>
        /// Starts without blocking the caller: what completes synchronously has completed on return and
        /// its failure is thrown here; a later failure is written to standard error.
        /// </summary>
        public void Start(object hint = null)
        {
            var task = StartAsync(hint);
            if (task.IsCompleted)
                task.GetAwaiter().GetResult();
            else
                task.ContinueWith(t => Console.Error.WriteLine("MvvmCross: app start failed: " + t.Exception?.GetBaseException()),
                    TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>Does nothing if already started; a failed start may be tried again.</summary>
        public virtual async Task StartAsync(object hint = null)
        {
            if (Interlocked.Exchange(ref _started, 1) == 1)
                return;
            try
            {
                var startHint = await ApplicationStartup(hint);
                await NavigateToFirstViewModel(startHint);
            }
            catch
            {
                ResetStart();
                throw;
            }
        }

        public virtual void ResetStart() => Volatile.Write(ref _started, 0);

        /// <summary>Runs the application's Startup; returns the hint to navigate with.</summary>
        protected virtual async Task<object> ApplicationStartup(object hint = null)
        {
            await Application.Startup();
            return hint;
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }

    /// <summary>An app start whose first screen is TViewModel.</summary>
    public class MvxAppStart<TViewModel> : MvxAppStart where TViewModel : IMvxViewModel
    {
        public MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService) { }

        protected override Task NavigateToFirstViewModel(object hint = null) => NavigationService.Navigate<TViewModel>();
    }
}
