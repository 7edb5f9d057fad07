/*
 * Base view model that keeps the analytics tracker passed to its constructor and receives an event
 * bus and a main-thread component through property injection.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Components.Threading;

namespace SolsaVia.Core.ViewModels
{
    public class BaseSolsaViaViewModel : Bellalin.Mobile.ViewModels.Mvx.BaseViewModel
    {
        public const string AllPropertiesChanged = "";
        protected readonly IAnalyticsTracker AnalyticsTracker;

        [InjectInto]
        public IEventBus EventBus { get; set; }

        [InjectInto]
        public IMainThreadComponent MainThreadComponent { get; set; }

        public BaseSolsaViaViewModel(IAnalyticsTracker analyticsTracker)
        {
            AnalyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// Virtual so that subclasses can change the back-press result; the base returns true.
        /// </summary>
        public virtual bool BackPressed() => true;
    }
}
