/*
 * Builds an async command that, when run, reports the given tag to analytics as a user action and
 * then opens the contact-us support page inside the app, using a URL built from the configured
 * base URL.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources.Help;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Commands.Authentication
{    
    public class PortcullisDetectedDetailCommandCreator : IPortcullisDetectedDetailCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;

        public PortcullisDetectedDetailCommandCreator(
            IAnalyticsTracker analyticsTracker,
            AppConfiguration appConfig)
        {
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
        }

        public IAsyncCommand CreateOnlineCommand(IWebNavigator webNavigator, string tag)
        {
            return new NonMvvmCrossAsyncCommand(() => PerformOnlineJourney(webNavigator, tag));
        }

        /// <summary>
        /// This runs on every execution of the command, not when the command is created, so the tag
        /// is reported each time the command fires. All steps are synchronous, so an
        /// already-completed task is returned.
        /// </summary>
        private Task PerformOnlineJourney(IWebNavigator webNavigator, string tag)
        {
            _analyticsTracker.ReportUserAction(tag);
            
            string completeUrl = new UrlBuilder()
                .WithPath(SupportPaths.ContactUsPath)
                .Build(_appConfig.BellalinBaseUrl)
                .AbsoluteUri;

            webNavigator.OpenUrlInternally(completeUrl);

            return Task.CompletedTask;
        }
    }
}
