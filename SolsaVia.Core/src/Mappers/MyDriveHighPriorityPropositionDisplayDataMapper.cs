/*
 * Produces the driving-programme card for the high-priority dashboard list. GetDisplayData asks
 * the onboarding behaviour whether onboarding is finished to pick the wording, builds an image
 * action element whose picture is resolved against the content server, and returns it with a fixed
 * tag and priority tier. Tapping the card runs StartMyDriveJourney, which reports the tap and then
 * executes a journey-start command taken from the command creator. The four injected dependencies
 * are set once in the constructor and never reassigned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Mappers
{
    public class MyDriveHighPriorityPropositionDisplayDataMapper : IHighPriorityPropositionDisplayDataMapper
    {
        public MyDriveHighPriorityPropositionDisplayDataMapper(
            IMyDriveOnboardingBehavior onboardingBehavior,
            IMyDriveNavigationCommandCreator myDriveNavigationCommandCreator,
            IAnalyticsTracker analyticsTracker,
            ServerConfiguration serverConfig)
        {
            _onboardingBehavior = onboardingBehavior;
            _myDriveNavigationCommandCreator = myDriveNavigationCommandCreator;
            _analyticsTracker = analyticsTracker;
            _serverConfig = serverConfig;
        }

        /// <summary>
        /// Builds the safe-driving dashboard card, showing the onboarded wording only once
        /// onboarding is finished and the not-onboarded wording otherwise.
        /// </summary>
        public async Task<CardDisplayData> GetDisplayData()
        {
            // The banner image path is relative and is resolved against the configured content
            // base URL.
            var cardImageUrl = UriConcatenator.CreateUri(_serverConfig.ContentBaseUrl, CardImageUrl).AbsoluteUri;
            // The not-onboarded wording is the default, so both strings stay as set here whenever
            // the onboarding check returns false.
            var title = MyDriveStrings.DashboardCardNotOnboardedHeader;
            var detail = MyDriveStrings.DashboardCardNotOnboardedDescription;
            if(await _onboardingBehavior.HasUserCompletedOnboarding())
            {
                title = MyDriveStrings.DashboardCardOnboardedHeader;
                detail = MyDriveStrings.DashboardCardOnboardedDescription;
            }
            // The command ignores its string argument, and each tap runs StartMyDriveJourney
            // again, so every tap gets its own journey command.
            var elementViewModel = new ElementLargeActionWithImageViewModel(
                title,
                detail,
                new ImageData(ImageSource.Uri, cardImageUrl),
                new NonMvvmCrossAsyncCommand<string>(_ => StartMyDriveJourney()),
                ElementLargeActionWithImageStyle.Promotion
            );

            // The card holds exactly one element and carries the tag and a priority tier of 825,
            // the same tier the snapshot card uses.
            return new CardDisplayData
            {
                Elements = new List<ElementViewModel> {elementViewModel},
                Tag = DashboardTag,
Tier = new DisplayDataPriority {Tier = 825}
            };
        }

        private async Task StartMyDriveJourney()
        {
            // The tap is reported before navigation starts, so it is logged even if the journey
            // command fails.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.MyDriveTags.PropositionTappedTag);
            // The command is requested from the creator on each tap rather than kept in a field,
            // and it is run with an empty string as its parameter.
            var command = _myDriveNavigationCommandCreator.GetMyDriveJourneyStartCommand();
            await command.ExecuteAsync(string.Empty);
        }

        #region Constants

        /// <summary>
        /// Relative path; GetDisplayData combines it with ContentBaseUrl to get the absolute image
        /// address.
        /// </summary>
        private const string CardImageUrl = "shared/mobile/solsavia/mydrive/Banner_car-3x.png";
        /// <summary>
        /// Set as the Tag of every card this mapper returns.
        /// </summary>
        private const string DashboardTag = "MyDrive";

        #endregion

        #region Fields

        private readonly ServerConfiguration _serverConfig;
        private readonly IMyDriveNavigationCommandCreator _myDriveNavigationCommandCreator;
        private readonly IMyDriveOnboardingBehavior _onboardingBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;

        #endregion
    }
}
