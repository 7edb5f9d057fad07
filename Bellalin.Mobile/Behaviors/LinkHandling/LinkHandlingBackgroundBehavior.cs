using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;

namespace Bellalin.Mobile.Behaviors.LinkHandling
{
    /// <summary>
    /// Passes every app link the app is opened with (AppUriInvokedEvent) to the first registered
    /// ILinkInterpreter that can interpret it; links no interpreter knows are ignored.
    /// </summary>
    public class LinkHandlingBackgroundBehavior : IBackgroundBehavior
    {
        private IDisposable _subscription;

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            _subscription = eventBus.ConnectAsyncSequence<AppUriInvokedEvent>(OnAppUriInvoked);
        }

        private async Task OnAppUriInvoked(AppUriInvokedEvent appUriInvokedEvent)
        {
            var uri = appUriInvokedEvent.Uri;
            if (uri == null)
            {
                return;
            }

            // Resolved per link, so interpreters registered after start-up are included.
            IEnumerable<ILinkInterpreter> interpreters = AppContainerProxy.Instance.GetAllInstances<ILinkInterpreter>() ?? Enumerable.Empty<ILinkInterpreter>();
            var interpreter = interpreters.FirstOrDefault(i => i.CanInterpret(uri));
            if (interpreter == null)
            {
                Logger.Log($"No link interpreter for {uri}", nameof(LinkHandlingBackgroundBehavior));
                return;
            }

            await interpreter.Interpret(uri);
        }
    }
}
