using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.ViewModels.Navigation;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The app start of a TApp: runs the application's Startup, publishes AppStartedEvent (so
    /// background behaviours started during Startup hear it), then shows the first view model, which
    /// the app chooses in GetFirstViewModelType, as the root screen.
    /// </summary>
    public abstract class BaseMvxAppStart<TApp> : MvxAppStart
        where TApp : IMvxApplication
    {
        protected BaseMvxAppStart(IMvxApplication app, IMvxNavigationService navigationService, IEventBusPublisher eventBusPublisher)
            : base(app, navigationService)
        {
            EventBusPublisher = eventBusPublisher ?? throw new ArgumentNullException(nameof(eventBusPublisher));
        }

        protected IEventBusPublisher EventBusPublisher { get; }

        protected abstract Task<Type> GetFirstViewModelType();

        protected override async Task<object> ApplicationStartup(object hint = null)
        {
            var startHint = await base.ApplicationStartup(hint);

            EventBusPublisher.PublishEvent(new AppStartedEvent());

            return startHint;
        }

        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            var firstViewModelType = await GetFirstViewModelType();

            if (firstViewModelType == null)
            {
                throw new InvalidOperationException($"{GetType().Name} chose no first view model");
            }

            // Through the framework navigator when there is one, so the first screen is recorded
            // among the open screens like any other.
            if (global::MvvmCross.Mvx.IoCProvider.TryResolve<ISimpleNavigator>(out var navigator)
                && navigator is SimpleNavigator simpleNavigator)
            {
                await simpleNavigator.Navigate(firstViewModelType, null, NavigationPresentationValues.RootMode);
            }
            else
            {
                await NavigationService.Navigate(firstViewModelType);
            }
        }
    }
}
