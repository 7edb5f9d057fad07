using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Base of the customer-data syncs. A sync runs when the customer has been retrieved
    /// after login (CustomerRetrievalSuccessEvent) and, if the behaviour's trigger configuration
    /// names view models, again when one of those views is created, but never twice within the
    /// configured minimum interval. Logging out forgets the last run, so the next login always
    /// syncs. Runs of one behaviour never overlap: a run waits for the one before it.
    /// </summary>
    public abstract class TriggeredBackgroundBehavior : IBackgroundBehavior
    {
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly System.Threading.SemaphoreSlim _running = new System.Threading.SemaphoreSlim(1, 1);
        private BackgroundBehaviorTriggerConfiguration _triggerConfiguration;
        private DateTime? _lastRunUtc;
        private bool _loggedIn;

        /// <summary>
        /// Name of this behaviour's section in the app configuration (App.LoadAppConfiguration
        /// registers each section under it); behaviours without a section use the default triggers.
        /// </summary>
        protected virtual string TriggerConfigurationName => GetType().Name;

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            _triggerConfiguration = LoadTriggerConfiguration();

            if (_triggerConfiguration != null && !_triggerConfiguration.Enabled)
            {
                Logger.Log("Disabled by its trigger configuration.", GetType().Name);
                onDetach?.Invoke(this);
                return;
            }

            _subscriptions.Add(eventBus.ConnectAsyncSequence<CustomerRetrievalSuccessEvent>(OnCustomerRetrieved));
            _subscriptions.Add(eventBus.ConnectAsyncSequence<LogoutSuccessEvent>(OnLogout));

            var triggerViewModels = _triggerConfiguration?.TriggerViewModels;
            if (triggerViewModels != null && triggerViewModels.Count > 0)
            {
                _subscriptions.Add(eventBus.ConnectAsyncSequence<ViewLifeCycleEvent>(
                    e => e.ViewLifeCycleStage == ViewLifeCycleStage.Created && triggerViewModels.Contains(e.ViewModelName),
                    OnTriggerViewCreated));
            }
        }

        /// <summary>
        /// Fetches this behaviour's data from the service layer and publishes the outcome on the bus.
        /// </summary>
        protected abstract Task Sync();

        private BackgroundBehaviorTriggerConfiguration LoadTriggerConfiguration()
        {
            return AppContainerProxy.Instance.TryGetInstance(out BackgroundBehaviorTriggerConfiguration configuration, TriggerConfigurationName)
                ? configuration
                : null;
        }

        private Task OnCustomerRetrieved(CustomerRetrievalSuccessEvent customerRetrievalSuccessEvent)
        {
            _loggedIn = true;
            return RunIfDue();
        }

        private Task OnTriggerViewCreated(ViewLifeCycleEvent viewLifeCycleEvent)
        {
            // A view seen while logged out (e.g. the login screen) starts nothing.
            return _loggedIn ? RunIfDue() : Task.CompletedTask;
        }

        private Task OnLogout(LogoutSuccessEvent logoutSuccessEvent)
        {
            _loggedIn = false;
            _lastRunUtc = null;
            return Task.CompletedTask;
        }

        private async Task RunIfDue()
        {
            var minimumInterval = TimeSpan.FromSeconds(Math.Max(0, _triggerConfiguration?.MinimumIntervalSeconds ?? 0));
            var now = DateTime.UtcNow;
            if (_lastRunUtc.HasValue && now - _lastRunUtc.Value < minimumInterval)
            {
                return;
            }

            _lastRunUtc = now;
            // The run starts after the trigger's own work (a view being created) is done.
            await Task.Yield();
            // Triggers of different kinds (the customer retrieved, a view created) arrive on
            // different subscriptions: a run waits for the one before it to end.
            await _running.WaitAsync();
            try
            {
                await Sync();
            }
            catch (Exception ex) when (!(ex is NotImplementedException))
            {
                // A failed sync must not take the app down; the next trigger tries again.
                _lastRunUtc = null;
                Logger.Log("Sync failed.", ex);
            }
            finally
            {
                _running.Release();
            }
        }
    }
}
