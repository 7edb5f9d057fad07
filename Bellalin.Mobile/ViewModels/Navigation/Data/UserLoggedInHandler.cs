using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.BottomNavigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Where the user goes after signing in (the session and the customer are already kept by the
    /// login operation): LoginSuccessEvent is published, the progress closed, and the app's
    /// signed-in hub (its view model implementing INavigationHubViewModel, by default the one named
    /// AppNavigationHubViewModel) becomes the root; a customer holding no policies gets the app's
    /// no-policies notice (AppNoPoliciesViewModel) instead.
    /// </summary>
    public class UserLoggedInHandler : IUserLoggedInHandler
    {
        public const string DefaultHubViewModelName = "AppNavigationHubViewModel";
        public const string NoPoliciesViewModelName = "AppNoPoliciesViewModel";

        private static readonly MethodInfo NavigateToRootMethod = typeof(ISimpleNavigator).GetMethod(nameof(ISimpleNavigator.NavigateToRoot));

        private readonly IEventBusPublisher _eventPublisher;
        private readonly INavigationMap _navigationMap;
        private readonly IBasicRepository<Customer> _customerRepository;

        public UserLoggedInHandler(IEventBusPublisher eventPublisher, INavigationMap navigationMap = null, IBasicRepository<Customer> customerRepository = null)
        {
            _eventPublisher = eventPublisher ?? throw new ArgumentNullException(nameof(eventPublisher));
            _navigationMap = navigationMap;
            _customerRepository = customerRepository;
        }

        public void HandleUserLoggedIn(ISimpleNavigator simpleNavigator, ISimplePopupPresenter simplePopupPresenter, string password, bool mfaVerified)
        {
            if (simpleNavigator == null) throw new ArgumentNullException(nameof(simpleNavigator));

            _eventPublisher.PublishEvent(new LoginSuccessEvent());

            var hubType = FindHubViewModelType();
            async Task NavigateAsync()
            {
                var customer = _customerRepository == null ? null : await _customerRepository.Get<Customer>();
                var rootType = customer?.Products?.Count == 0 && _navigationMap != null && _navigationMap.TryGetViewModelType(NoPoliciesViewModelName, out var noPolicies)
                    ? noPolicies
                    : hubType;
                await ((Task)NavigateToRootMethod.MakeGenericMethod(rootType).Invoke(simpleNavigator, new object[] { (IDictionary<string, string>)null }) ?? Task.CompletedTask);
            }
            void Navigate() => NavigateAsync().ContinueWith(t => Logger.Log("Navigation to the signed-in hub failed", t.Exception?.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted);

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
