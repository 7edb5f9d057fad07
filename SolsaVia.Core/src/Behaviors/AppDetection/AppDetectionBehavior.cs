/*
 * Lists the installed apps reported by the inter-app communication service, dropping any reported
 * as Unknown.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Services.InterApp;

namespace SolsaVia.Core.Behaviors.AppDetection
{
    public class AppDetectionBehavior : IAppDetectionBehavior
    {
        private readonly IAppCommunicationService _appCommunicationService;

        public AppDetectionBehavior(IAppCommunicationService appCommunicationService)
        {
            _appCommunicationService = appCommunicationService;
        }

        /// <summary>
        /// Materialises the filtered sequence so callers get a list. Duplicates reported by the
        /// service are kept.
        /// </summary>
        public IList<MobileApp> DetectApps()
        {
            return _appCommunicationService.FindInstalledApps()
                                           .Where(a => a != MobileApp.Unknown)
                                           .ToList();
        }
    }
}
