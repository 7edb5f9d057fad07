/*
 * Shows the final page of the replace-vehicle journey. It states the date the changes take effect,
 * read from navigation data, and offers a Finish action. Finish reports analytics, publishes a
 * SuccessfulMtaJourney event on the bus and resets navigation to the app hub root.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Date;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using SolsaVia.Core.ViewModels.BottomNavigation;
using System.Windows.Input;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    [ExcludeFromCodeCoverage]
    public sealed class ChangesConfirmedNavigationData
    {
        /// <summary>
        /// Must be in DateTimeValueConverterStrings.ShortDateFormatString, because
        /// ChangesWillTakePlaceText parses it with ParseExact.
        /// </summary>
        public string DateOfChange { get; set; }
    }

    public class ChangesConfirmedViewModel : BaseSolsaViaViewModel
    {
        private const int JourneyPageNumber = 10;

        private readonly IEventBusPublisher _eventBusPublisher;

        public ICommand FinishCommand => new NonMvvmCrossCommand(Finish);

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        public string ChangesWillTakePlaceText
        {
            get
            {
                var navData = GetNavigationContext<ChangesConfirmedNavigationData>();
                // The null provider means the current culture is used. A null string or one not in
                // the short date format throws, so the getter fails rather than showing a
                // fallback.
                var date = DateTime.ParseExact(navData.DateOfChange, global::Bellalin.Mobile.Application.Support.Date.DateTimeValueConverterStrings.ShortDateFormatString, null);
                var formattedDate = DateTimeValueConverter.GetProductFormattedDate(date);
                return string.Format(ReplaceVehicleStrings.ChangesWillTakePlaceFromFormatString, formattedDate);
            }
        }

        public ChangesConfirmedViewModel(IAnalyticsTracker analyticsTracker, 
            IEventBusPublisher eventBusPublisher) : base(analyticsTracker)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.ChangesConfirmedPageTag);
        }

        public override bool BackPressed() => false;

        private void Finish()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.ChangesConfirmedFinishTappedTag);
            // The event is published before navigation, so subscribers see it while this page is
            // still current.
            _eventBusPublisher.PublishEvent(new SuccessfulMtaJourney());
            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
        }
    }
}
