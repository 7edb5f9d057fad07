/*
 * Builds home display data view models from dependencies it receives once and keeps in readonly
 * fields. Every view model it creates therefore shares the same behavior, repository, event bus,
 * threading, analytics and configuration instances.
 */
using SolsaVia.Core.Behaviors;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.Application.Support.Analytics;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels
{
    public class HomeChildViewModelFactory : IHomeChildViewModelFactory
    {
        private readonly IHomeDisplayDataBehavior _homeDisplayDataBehavior;
        private readonly IUserActivityMonitoringBehavior _userActivityMonitoringBehavior;
        private readonly IEventBus _eventBus;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IHomeDisplayDataEventCoordinator _homeDisplayDataEventCoordinator;
        private readonly IMainThreadComponent _mainThreadComponent;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;

        /// <summary>
        /// Stores each dependency unchanged for later view model construction, with no null checks
        /// here.
        /// </summary>
        public HomeChildViewModelFactory(IHomeDisplayDataBehavior homeDisplayDataBehavior,
            IUserActivityMonitoringBehavior userActivityMonitoringBehavior,
            IEventBus eventBus,
            IBasicRepository<Customer> customerRepository,
            IHomeDisplayDataEventCoordinator homeDisplayDataEventCoordinator,
            IMainThreadComponent mainThreadComponent,
            IAnalyticsTracker analyticsTracker,
            AppConfiguration appConfig)
        {
            _homeDisplayDataBehavior = homeDisplayDataBehavior;
            _userActivityMonitoringBehavior = userActivityMonitoringBehavior;
            _eventBus = eventBus;
            _customerRepository = customerRepository;
            _homeDisplayDataEventCoordinator = homeDisplayDataEventCoordinator;
            _mainThreadComponent = mainThreadComponent;
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
        }

        /// <summary>
        /// Returns a fresh instance on each call, passing the stored dependencies by position in
        /// the order the factory's constructor received them.
        /// </summary>
        public DisplayData.IHomeDisplayDataViewModel GetHomeDisplayDataViewModel()
            => new DisplayData.HomeDisplayDataViewModel(_homeDisplayDataBehavior,
                _userActivityMonitoringBehavior,
                _eventBus,
                _customerRepository,
                _homeDisplayDataEventCoordinator,
                _mainThreadComponent,
                _analyticsTracker,
                _appConfig);
    }
}
