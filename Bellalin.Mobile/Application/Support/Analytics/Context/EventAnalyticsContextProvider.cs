using System;
using System.Reactive.Disposables;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// Base of the providers whose context comes with one bus event and goes at logout: the
    /// event sets (or removes) the keys, logout removes them all.
    /// </summary>
    public abstract class EventAnalyticsContextProvider<TEvent> : IAnalyticsContextProvider
    {
        private readonly string[] _keys;

        protected EventAnalyticsContextProvider(ISessionDataStore sessionDataStore, params string[] keys)
        {
            SessionDataStore = sessionDataStore ?? throw new ArgumentNullException(nameof(sessionDataStore));
            _keys = keys;
        }

        protected ISessionDataStore SessionDataStore { get; }

        public IDisposable AttachToBus(IEventBus eventBus)
        {
            if (eventBus == null)
            {
                throw new ArgumentNullException(nameof(eventBus));
            }

            return new CompositeDisposable(
                eventBus.Connect<TEvent>(OnEvent),
                eventBus.Connect<LogoutSuccessEvent>(logoutSuccessEvent => RemoveData()));
        }

        protected abstract void OnEvent(TEvent evt);

        protected void RemoveData()
        {
            foreach (var key in _keys)
            {
                SessionDataStore.RemoveData(key);
            }
        }
    }
}
