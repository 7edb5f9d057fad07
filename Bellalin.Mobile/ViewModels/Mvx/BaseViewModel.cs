using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Navigation;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// Base of every screen's view model. It carries the navigation data the screen was opened with,
    /// the navigator and popup presenter, and turns the MvvmCross view lifecycle into the framework's:
    /// view created -> ViewIsInitializing, appearing -> ViewIsAppearing, appeared -> ViewIsVisible
    /// (then ViewIsVisibleAndSessionActive while the session is active), disappeared ->
    /// ViewIsNoLongerVisible, destroyed -> ViewWillBeCleanedUp. A view can be created again (e.g.
    /// after the platform destroyed it), so ViewIsInitializing and ViewWillBeCleanedUp come in pairs
    /// and may run more than once.
    /// Services that are not set (by property injection or by the code that builds the view model)
    /// are resolved from the container the first time they are read.
    /// </summary>
    public class BaseViewModel : MvxViewModel, IBaseViewModel
    {
        private ISimpleNavigator _simpleNavigator;
        private ISimplePopupPresenter _simplePopupPresenter;
        private INavigationMonitor _navigationMonitor;
        private IEventBusPublisher _eventBusPublisher;

        public IDictionary<string, string> NavigationData { get; set; }

        public ISimpleNavigator SimpleNavigator
        {
            get => _simpleNavigator ?? (_simpleNavigator = ResolveOptional<ISimpleNavigator>());
            set => _simpleNavigator = value;
        }

        public ISimplePopupPresenter SimplePopupPresenter
        {
            get => _simplePopupPresenter ?? (_simplePopupPresenter = ResolveOptional<ISimplePopupPresenter>());
            set => _simplePopupPresenter = value;
        }

        public INavigationMonitor NavigationMonitor
        {
            get => _navigationMonitor ?? (_navigationMonitor = ResolveOptional<INavigationMonitor>());
            set => _navigationMonitor = value;
        }

        public IEventBusPublisher EventBusPublisher
        {
            get => _eventBusPublisher ?? (_eventBusPublisher = ResolveOptional<IEventBusPublisher>());
            set => _eventBusPublisher = value;
        }

        /// <summary>
        /// The navigation data read into a T (see NavigationDataEncoder); a T with nothing set when the
        /// screen was opened without data.
        /// </summary>
        public T GetNavigationContext<T>() => NavigationDataEncoder.Decode<T>(NavigationData);

        public virtual void NavigationDataChanged()
        {
        }

        public virtual void ViewIsInitializing()
        {
        }

        public virtual void ViewIsAppearing()
        {
        }

        public virtual void ViewIsVisible()
        {
        }

        public virtual void ViewIsVisibleAndSessionActive()
        {
        }

        public virtual void ViewIsNoLongerVisible()
        {
        }

        public virtual void ViewWillBeCleanedUp()
        {
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            Publish(ViewLifeCycleStage.Created);
            ViewIsInitializing();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            Publish(ViewLifeCycleStage.Appearing);
            ViewIsAppearing();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            Publish(ViewLifeCycleStage.Appeared);
            ViewIsVisible();

            if (IsSessionActive())
            {
                ViewIsVisibleAndSessionActive();
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();

            Publish(ViewLifeCycleStage.Disappearing);
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();

            Publish(ViewLifeCycleStage.Disappeared);
            ViewIsNoLongerVisible();
        }

        /// <summary>
        /// A finishing view (the user left the screen for good) also takes the view model out of the
        /// open screens.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            Publish(ViewLifeCycleStage.Destroyed);
            ViewWillBeCleanedUp();

            if (viewFinishing)
            {
                NavigationMonitor?.Closed(this);
            }
        }

        /// <summary>
        /// Without a session monitor nothing ends the session, so it counts as active.
        /// </summary>
        private static bool IsSessionActive()
        {
            var sessionMonitor = ResolveOptional<ISessionActivityMonitor>();

            return sessionMonitor == null || sessionMonitor.IsSessionActive;
        }

        /// <summary>
        /// Tells background behaviours which screen went through which stage (by view model class
        /// name), before the subclass's own handling runs.
        /// </summary>
        private void Publish(ViewLifeCycleStage stage)
        {
            EventBusPublisher?.PublishEvent(new ViewLifeCycleEvent
            {
                ViewModelName = GetType().Name,
                ViewLifeCycleStage = stage
            });
        }

        protected static T ResolveOptional<T>() where T : class
        {
            return global::MvvmCross.Mvx.IoCProvider.TryResolve<T>(out var resolved) ? resolved : null;
        }
    }
}
