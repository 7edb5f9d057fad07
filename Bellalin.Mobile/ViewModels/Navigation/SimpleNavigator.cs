/*
 * Opens, pops and returns to screens on top of MvvmCross navigation. Each entry point that shows a
 * new screen ends in Navigate, which throws for a null type and returns Show's task wrapped by
 * Logged. Show builds the view model through the lazy constructor, copies in the navigation data,
 * updates the navigation monitor and passes the mode to the presenter in a bundle. The monitor is
 * the shared record of open view models: it is updated before the presenter is asked to change
 * anything, and Show removes its own entry again if the navigation service throws. Going back uses
 * the monitor to find the target and the screens above it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.ViewModels.Mvx;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// ISimpleNavigator over MvvmCross navigation: builds the view model through the container (constructor and property injection), gives
    /// it its navigation data, records it in the navigation monitor and hands it to the navigation
    /// service with the presentation mode (NavigationPresentationValues) for the platform presenter.
    /// A failed navigation is logged as well as returned in the task, since most callers do not wait.
    /// </summary>
    public class SimpleNavigator : ISimpleNavigator
    {
        /// <summary>
        /// Every screen change here, whether show, back or pop, ends in a call on this service.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        private readonly ILazyConstructor _constructor;
        /// <summary>
        /// Consulted first by the name lookup; the reflection scan runs only when it has no entry.
        /// </summary>
        private readonly INavigationMap _navigationMap;
        /// <summary>
        /// The record of open view models read by BackTo and PopCurrent; each path updates it
        /// before asking the presenter to act.
        /// </summary>
        private readonly INavigationMonitor _navigationMonitor;

        public SimpleNavigator(IMvxNavigationService navigationService, ILazyConstructor constructor, INavigationMap navigationMap, INavigationMonitor navigationMonitor)
        {
            // Each dependency is checked here, so a missing one fails at construction rather than
            // on the first navigation.
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _constructor = constructor ?? throw new ArgumentNullException(nameof(constructor));
            _navigationMap = navigationMap ?? throw new ArgumentNullException(nameof(navigationMap));
            _navigationMonitor = navigationMonitor ?? throw new ArgumentNullException(nameof(navigationMonitor));
        }

        public Task NavigateTo<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), navigationData, NavigationPresentationValues.PushMode);

        public Task NavigateTo(string viewModelName, IDictionary<string, string> navigationData = null)
        {
            // A null or empty name throws at once, outside the returned task; so does a name
            // FindViewModelType cannot resolve, since it runs before Navigate.
            if (string.IsNullOrEmpty(viewModelName))
            {
                throw new ArgumentException("A view model name is needed", nameof(viewModelName));
            }

            return Navigate(FindViewModelType(viewModelName), navigationData, NavigationPresentationValues.PushMode);
        }

        public Task NavigateToRoot<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), navigationData, NavigationPresentationValues.RootMode);

        public Task NavigateToModal<TViewModel>(IDictionary<string, string> navigationData = null, bool addNavigationStack = false)
            where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), navigationData, NavigationPresentationValues.ModalMode, addNavigationStack);

        public Task NavigateToOverlay<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), navigationData, NavigationPresentationValues.OverlayMode);

        public Task NavigateToAndPop<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), navigationData, NavigationPresentationValues.PushAndPopMode);

        public Task NavigateBackToOrNew<TViewModel>(IDictionary<string, string> navigationData = null)
            where TViewModel : IMvxViewModel
        {
            // FindLast picks the most recent open instance of the type; with none open, a new one
            // is pushed as NavigateTo would.
            var target = _navigationMonitor.FindLast(typeof(TViewModel));

            if (target == null)
            {
                return Navigate(typeof(TViewModel), navigationData, NavigationPresentationValues.PushMode);
            }

            // An open instance is returned to rather than rebuilt; the given data replaces its own
            // only when it is not null.
            return Logged(BackTo(target, navigationData), typeof(TViewModel).Name);
        }

        /// <summary>
        /// The returned task still faults for callers that await it; Logged only adds logging.
        /// </summary>
        public Task Pop(Action onPopped = null, bool animated = false)
            => Logged(PopCurrent(onPopped, animated), "pop");

        /// <summary>
        /// Shows a new view model of the given type in the given presentation mode (one of the
        /// NavigationPresentationValues modes).
        /// </summary>
        public Task Navigate(Type viewModelType, IDictionary<string, string> navigationData, string presentationMode, bool addNavigationStack = false)
        {
            // This null check throws synchronously, while the checks inside the async Show fault
            // the returned task and are logged instead.
            if (viewModelType == null)
            {
                throw new ArgumentNullException(nameof(viewModelType));
            }

            return Logged(Show(viewModelType, navigationData, presentationMode, addNavigationStack), viewModelType.Name);
        }

        private async Task Show(Type viewModelType, IDictionary<string, string> navigationData, string presentationMode, bool addNavigationStack)
        {
            // Rejects types that are not view models or cannot be instantiated, such as an
            // abstract base, before anything is built or recorded.
            if (!typeof(IMvxViewModel).IsAssignableFrom(viewModelType) || viewModelType.IsAbstract)
            {
                throw new ArgumentException($"{viewModelType.FullName} is not a view model that can be built", nameof(viewModelType));
            }

            // Built here rather than by MvvmCross, so the instance can get its data and be
            // recorded before the navigation service sees it.
            var viewModel = (IMvxViewModel)_constructor.Construct(viewModelType);

            if (viewModel is IBaseViewModel baseViewModel)
            {
                // A copy, so later changes to the caller's dictionary do not reach the new screen.
                baseViewModel.NavigationData = navigationData == null ? null : new Dictionary<string, string>(navigationData);
            }

            // Read before Opened, so in PushAndPop mode the screen being replaced, not the new
            // one, is removed from the monitor.
            var previous = _navigationMonitor.Current;

            // Root mode forgets every open view model because the new screen starts a fresh stack;
            // PushAndPop drops only the previous one, and with none open nothing is closed.
            if (presentationMode == NavigationPresentationValues.RootMode)
            {
                _navigationMonitor.ClearAll();
            }
            else if (presentationMode == NavigationPresentationValues.PushAndPopMode && previous != null)
            {
                _navigationMonitor.Closed(previous);
            }

            _navigationMonitor.Opened(viewModel);

            var presentationValues = new Dictionary<string, string>
            {
                [NavigationPresentationValues.ModeKey] = presentationMode
            };

            // bool.TrueString is "True", lowered to "true"; without the flag the key is left out
            // of the bundle.
            if (addNavigationStack)
            {
                presentationValues[NavigationPresentationValues.AddNavigationStackKey] = bool.TrueString.ToLowerInvariant();
            }

            try
            {
                await _navigationService.Navigate(viewModel, new MvxBundle(presentationValues));
            }
            catch
            {
                // The new view model is taken off the monitor again, and the rethrow lets Logged
                // and any awaiting caller see the failure.
                _navigationMonitor.Closed(viewModel);
                throw;
            }
        }

        private async Task BackTo(IMvxViewModel target, IDictionary<string, string> navigationData)
        {
            var open = _navigationMonitor.OpenViewModels;
            // The screens opened after the target, top first: with open A, B, C, D and target B,
            // IndexOf gives 1, Skip(2) leaves C, D and Reverse gives D, C.
            var above = open.Skip(open.ToList().IndexOf(target) + 1).Reverse().ToList();

            // Null data leaves the target's current data as it is; otherwise a copy replaces it
            // and NavigationDataChanged tells the target.
            if (navigationData != null && target is IBaseViewModel baseViewModel)
            {
                baseViewModel.NavigationData = new Dictionary<string, string>(navigationData);
                baseViewModel.NavigationDataChanged();
            }

            // The monitor forgets the screens above before the presenter acts, so it already shows
            // the target as current.
            foreach (var viewModel in above)
            {
                _navigationMonitor.Closed(viewModel);
            }

            // The result tells whether the presenter handled BackToPresentationHint.
            var handled = await _navigationService.ChangePresentation(new BackToPresentationHint(target));

            // A presenter that does not know the hint gets the screens above closed one by one,
            // the top one first.
            if (!handled)
            {
                foreach (var viewModel in above)
                {
                    await _navigationService.Close(viewModel);
                }
            }
        }

        private async Task PopCurrent(Action onPopped, bool animated)
        {
            var current = _navigationMonitor.Current;

            // The monitor drops the top screen first; the presenter then closes it through the
            // hint.
            if (current != null)
            {
                _navigationMonitor.Closed(current);
            }

            // PopPresentationHint is an MvxClosePresentationHint, so a presenter that knows only
            // close hints still closes the view.
            await _navigationService.ChangePresentation(new PopPresentationHint(current, animated));

            // Runs only after the presentation change completes; if that throws, the callback is
            // skipped and the fault reaches Logged.
            onPopped?.Invoke();
        }

        private Type FindViewModelType(string viewModelName)
        {
            // Names registered in the navigation map win over the scan, so they also settle a name
            // shared by several types.
            if (_navigationMap.TryGetViewModelType(viewModelName, out var registered))
            {
                return registered;
            }

            // The scan covers every non-dynamic loaded assembly and matches the simple type name
            // only, so namespaces are ignored.
            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(GetLoadableTypes)
                .Where(type => type.Name == viewModelName
                               && !type.IsAbstract
                               && typeof(IMvxViewModel).IsAssignableFrom(type))
                .Distinct()
                .ToList();

            // Exactly one match is needed; zero or several each throw, with a message saying
            // which.
            if (candidates.Count == 1)
            {
                return candidates[0];
            }

            throw new ArgumentException(candidates.Count == 0
                ? $"No view model is named {viewModelName}"
                : $"Several view models are named {viewModelName}", nameof(viewModelName));
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                // When some types fail to load, the exception's Types array holds null in their
                // places; the rest are still returned, so one broken assembly does not stop the
                // scan.
                return exception.Types.Where(type => type != null);
            }
        }

        private static Task Logged(Task navigation, string what)
        {
            // The continuation runs only on fault, inline on the completing thread, and logs the
            // innermost exception; reading task.Exception marks it observed, so an unawaited
            // failure is still logged. The original task is returned, not the continuation, so
            // awaiting callers still get the exception.
            navigation.ContinueWith(
                task => Logger.Log($"Navigation ({what}) failed", task.Exception?.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);

            return navigation;
        }
    }
}
