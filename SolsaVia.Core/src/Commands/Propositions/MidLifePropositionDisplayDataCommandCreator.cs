using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Services.AppStore;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands.Propositions
{
    /// <summary>
    /// Represents the mid-life proposition command creator.
    /// </summary>
    public class MidLifePropositionDisplayDataCommandCreator : IPropositionDisplayDataCommandCreator
    {
        /// <summary>
        /// The analytics tracker.
        /// </summary>
        private readonly IAnalyticsTracker _analyticsTracker;

        /// <summary>
        /// The app store service.
        /// </summary>
        private readonly IAppStoreService _appStoreService;

        /// <summary>
        /// Initializes a new instance of the <see cref="MidLifePropositionDisplayDataCommandCreator"/> class.
        /// </summary>
        /// <param name="analyticsTracker">The analytics tracker.</param>
        /// <param name="appStoreService">The app store service.</param>
        public MidLifePropositionDisplayDataCommandCreator(IAnalyticsTracker analyticsTracker, IAppStoreService appStoreService)
        {
            _analyticsTracker = analyticsTracker;
            _appStoreService = appStoreService;
        }

        /// <inheritdoc />
        public IAsyncCommand CreatePropositionOnwardJourneyCommand()
        {
            return new NonMvvmCrossAsyncCommand(PerformOnwardJourney);
        }

        /// <summary>
        /// Performs the onward journey.
        /// </summary>
        /// <returns>A Task.</returns>
        private Task PerformOnwardJourney()
        {
            // The analytics event is sent before the install journey starts. If starting the
            // install throws, the tap has already been logged.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.MidLifeMotPromoCardTapped);
            _appStoreService.StartAppInstallJourney(MobileApp.MotConf);
            // Nothing here is awaited, so a completed task is returned to fit the async command
            // signature.
            return Task.CompletedTask;
        }
    }
}
