using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.BottomNavigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Where the user goes after signing in (the session and the customer are already kept by the
    /// login operation): LoginSuccessEvent is published, the progress closed, and the app's
    /// signed-in hub (its view model implementing INavigationHubViewModel, by default the one named
    /// AppNavigationHubViewModel) becomes the root.
    /// </summary>
    public class UserLoggedInHandler : IUserLoggedInHandler
    {
        public const string DefaultHubViewModelName = "AppNavigationHubViewModel";

        private static readonly MethodInfo NavigateToRootMethod = typeof(ISimpleNavigator).GetMethod(nameof(ISimpleNavigator.NavigateToRoot));

        private readonly IEventBusPublisher _eventPublisher;
        private readonly INavigationMap _navigationMap;

        public UserLoggedInHandler(IEventBusPublisher eventPublisher, INavigationMap navigationMap = null)
        {
            _eventPublisher = eventPublisher ?? throw new ArgumentNullException(nameof(eventPublisher));
            _navigationMap = navigationMap;
        }

        public void HandleUserLoggedIn(ISimpleNavigator simpleNavigator, ISimplePopupPresenter simplePopupPresenter, string password, bool mfaVerified)
        {
            if (simpleNavigator == null) throw new ArgumentNullException(nameof(simpleNavigator));

            _eventPublisher.PublishEvent(new LoginSuccessEvent());

            var hubType = FindHubViewModelType();
            void Navigate()
            {
                var navigation = (Task)NavigateToRootMethod.MakeGenericMethod(hubType)
                    .Invoke(simpleNavigator, new object[] { (IDictionary<string, string>)null });
                navigation?.ContinueWith(t => Logger.Log("Navigation to the signed-in hub failed", t.Exception?.GetBaseException()),
                    TaskContinuationOptions.OnlyOnFaulted);
            }

            if (simplePopupPresenter != null)
                simplePopupPresenter.DismissProgress(Navigate);
            else
                Navigate();
        }

        private Type FindHubViewModelType()
        {
            if (_navigationMap != null)
            {
                var hubs = _navigationMap.ViewModelTypes
                    .Where(t => typeof(INavigationHubViewModel).IsAssignableFrom(t) && typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsAbstract)
                    .ToList();
                if (hubs.Count == 1)
                    return hubs[0];
                if (_navigationMap.TryGetViewModelType(DefaultHubViewModelName, out var named))
                    return named;
            }

            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(LoadableTypes)
                .Where(t => t.Name == DefaultHubViewModelName && !t.IsAbstract && typeof(IMvxViewModel).IsAssignableFrom(t))
                .Distinct()
                .ToList();
            if (candidates.Count == 1)
                return candidates[0];
            throw new InvalidOperationException("No signed-in hub view model (" + DefaultHubViewModelName + " / INavigationHubViewModel) is known");
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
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
}
