/*
 * Runs once sign-in succeeds. It publishes the success event at once, then picks the next root
 * screen without being awaited and navigates to it. NextScreen checks the stored customer first,
 * then the start-up requirement, and otherwise falls back to FindHubViewModelType; if the choice
 * throws, the error is logged and the hub is used. Navigation goes through the generic
 * NavigateToRoot, closed over the chosen Type by reflection, and runs after the progress indicator
 * is dismissed when a presenter is given. Every dependency except the event publisher may be null,
 * and a null one skips the check that needs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.StartUp;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.BottomNavigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Where the user goes after signing in (the session and the customer are already kept by the
    /// login operation): LoginSuccessEvent is published, the progress closed, and the app's
    /// signed-in hub (its view model implementing INavigationHubViewModel, by default the one named
    /// AppNavigationHubViewModel) becomes the root; a customer holding no policies gets the app's
    /// no-policies notice (AppNoPoliciesViewModel) instead. When the start-up behaviour asks for a prompt
    /// that comes with signing in (biometric set-up, push onboarding, two-step verification), that
    /// prompt's screen becomes the root instead and leads on to the hub; the other prompts are the
    /// hub's.
    /// </summary>
    public class UserLoggedInHandler : IUserLoggedInHandler
    {
        /// <summary>
        /// These simple names are looked up in the navigation map. The hub name is also searched
        /// for across the loaded assemblies as a last resort.
        /// </summary>
        public const string DefaultHubViewModelName = "AppNavigationHubViewModel";
        public const string NoPoliciesViewModelName = "AppNoPoliciesViewModel";

        /// <summary>
        /// This open generic method is closed over a type chosen at run time in Navigate, because
        /// the call's type argument is not known at compile time.
        /// </summary>
        private static readonly MethodInfo NavigateToRootMethod = typeof(ISimpleNavigator).GetMethod(nameof(ISimpleNavigator.NavigateToRoot));

        /// <summary>
        /// Only these three requirements replace the hub as root, and any other requirement falls
        /// through to the hub. A prompt whose view model name is not registered in the map also
        /// falls through.
        /// </summary>
        private static readonly IDictionary<StartUpRequirement, string> SignInPromptViewModelNames = new Dictionary<StartUpRequirement, string>
        {
            { StartUpRequirement.PromptForBiometrics, "SetupBiometricsViewModel" },
            { StartUpRequirement.RequestNotificationPermission, "PushOnboardingViewModel" },
            { StartUpRequirement.PromptForMfa, "MfaActivationPromptViewModel" }
        };

        private readonly IEventBusPublisher _eventPublisher;
        private readonly INavigationMap _navigationMap;
        private readonly IStartUpBehavior _startUpBehavior;
        private readonly ISessionStore _sessionStore;
        private readonly IBasicRepository<Customer> _customerRepository;

        /// <summary>
        /// Only eventPublisher is required. The others default to null, which turns off the steps
        /// in NextScreen and FindHubViewModelType that depend on them.
        /// </summary>
        public UserLoggedInHandler(IEventBusPublisher eventPublisher, INavigationMap navigationMap = null,
                                   IStartUpBehavior startUpBehavior = null, ISessionStore sessionStore = null,
                                   IBasicRepository<Customer> customerRepository = null)
        {
            _customerRepository = customerRepository;
            _eventPublisher = eventPublisher ?? throw new ArgumentNullException(nameof(eventPublisher));
            _navigationMap = navigationMap;
            _startUpBehavior = startUpBehavior;
            _sessionStore = sessionStore;
        }

        public void HandleUserLoggedIn(ISimpleNavigator simpleNavigator, ISimplePopupPresenter simplePopupPresenter, string password, bool mfaVerified)
        {
            if (simpleNavigator == null) throw new ArgumentNullException(nameof(simpleNavigator));

            _eventPublisher.PublishEvent(new LoginSuccessEvent());

            // The returned task is discarded, so HandleUserLoggedIn returns before any navigation.
            // Errors in choosing the screen are caught inside, and navigation faults are logged by
            // a continuation.
            _ = GoToNextScreen(simpleNavigator, simplePopupPresenter);
        }

        private async Task GoToNextScreen(ISimpleNavigator simpleNavigator, ISimplePopupPresenter simplePopupPresenter)
        {
            (Type viewModelType, IDictionary<string, string> navigationData) next;
            try
            {
                next = await NextScreen();
            }
            catch (Exception e)
            {
                // Falling back to the hub means a failure to read the customer or the start-up
                // requirement still takes the user on to the hub.
                Logger.Log("The start-up prompt could not be chosen", e);
                next = (FindHubViewModelType(), null);
            }

            void Navigate()
            {
                // MakeGenericMethod throws if the chosen type does not satisfy the IMvxViewModel
                // constraint. The returned Task is watched only for faults, which are logged with
                // their base exception.
                var navigation = (Task)NavigateToRootMethod.MakeGenericMethod(next.viewModelType)
                    .Invoke(simpleNavigator, new object[] { next.navigationData });
                navigation?.ContinueWith(t => Logger.Log("Navigation after signing in failed", t.Exception?.GetBaseException()),
                    TaskContinuationOptions.OnlyOnFaulted);
            }

            // With a presenter, navigation waits until the progress indicator has been dismissed
            // through the callback; without one, it runs immediately.
            if (simplePopupPresenter != null)
                simplePopupPresenter.DismissProgress(Navigate);
            else
                Navigate();
        }

        /// <summary>
        /// The no-policies notice, the sign-in prompt's screen (biometric set-up gets the session's refresh token), else the hub.
        /// </summary>
        private async Task<(Type, IDictionary<string, string>)> NextScreen()
        {
            var customer = _customerRepository == null ? null : await _customerRepository.Get<Customer>();
            // Only an empty Products list counts. When Products is null, null == 0 is false, so
            // such a customer goes on to the prompt and hub checks. The notice also needs the
            // no-policies view model to be registered.
            if (customer?.Products?.Count == 0 && _navigationMap != null && _navigationMap.TryGetViewModelType(NoPoliciesViewModelName, out var noPolicies))
                return (noPolicies, null);

            var requirement = _startUpBehavior == null ? null : await _startUpBehavior.GetStartUpRequirement();
            if (requirement != null && SignInPromptViewModelNames.TryGetValue(requirement.Requirement, out var name)
                && _navigationMap != null && _navigationMap.TryGetViewModelType(name, out var promptType))
            {
                // Only biometric set-up receives data, as a single RefreshToken entry, and only
                // when the session store holds one. For example, PromptForMfa returns the
                // MfaActivationPromptViewModel type with null data.
                var data = requirement.Requirement == StartUpRequirement.PromptForBiometrics && _sessionStore?.RefreshToken != null
                    ? new Dictionary<string, string> { { "RefreshToken", _sessionStore.RefreshToken } }
                    : null;
                return (promptType, data);
            }
            return (FindHubViewModelType(), null);
        }

        private Type FindHubViewModelType()
        {
            if (_navigationMap != null)
            {
                // A single registered, concrete view model that implements INavigationHubViewModel
                // wins. With none or several, the registered type named DefaultHubViewModelName is
                // used instead.
                var hubs = _navigationMap.ViewModelTypes
                    .Where(t => typeof(INavigationHubViewModel).IsAssignableFrom(t) && typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsAbstract)
                    .ToList();
                if (hubs.Count == 1)
                    return hubs[0];
                if (_navigationMap.TryGetViewModelType(DefaultHubViewModelName, out var named))
                    return named;
            }

            // When the map cannot decide, non-dynamic loaded assemblies are scanned for a concrete
            // view model with the default hub name. The result is accepted only if exactly one
            // distinct type matches; otherwise the method throws.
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

        /// <summary>
        /// If some types in an assembly fail to load, the types that did load are still returned
        /// and searched.
        /// </summary>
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
