/*
 * Turns a Journey into the card data shown in the journeys list. It formats the start date,
 * distance and duration as text and builds a score roundel whose status comes from the injected
 * score converter. It also asks the navigation command creator for a command bound to the
 * journey's Id. Each call builds a new JourneyCardDisplayData and keeps no state between calls.
 */
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.Converter.MyDrive;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Repositories.Models.Extensions;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public class JourneyCardDisplayDataMapper : IJourneyCardDisplayDataMapper
    {
        private readonly IMyDriveNavigationCommandCreator _navigationCommandCreator;
        private readonly IMyDriveScoreStatusConverter _scoreStatusConverter;

        public JourneyCardDisplayDataMapper(IMyDriveScoreStatusConverter scoreStatusConverter, IMyDriveNavigationCommandCreator navigationCommandCreator)
        {
            _scoreStatusConverter = scoreStatusConverter;
            _navigationCommandCreator = navigationCommandCreator;
        }

        public JourneyCardDisplayData GetDisplayData(Journey journey)
        {
            // The pattern gives the full weekday name, the day without a leading zero, the full
            // month name and a 24-hour time; no format provider is passed, so the current culture
            // supplies the names.
            var date = journey.StartDate.ToString("dddd d MMMM HH:mm");
            var distance = string.Format(MyDriveDashboardStrings.JourneyDistanceTextFormat, journey.GetDistanceInMiles());
            var duration = GetDurationString(journey.Duration);
            var scoreRoundel = GetScoreRoundel(journey.OverallScore);

            var journeyCommand = _navigationCommandCreator.GetJourneyDetailCommand(journey.Id);

            return new JourneyCardDisplayData(date, distance, duration, scoreRoundel, journeyCommand);
        }

        private static string GetDurationString(System.TimeSpan journeyDuration)
        {
           // Hours and Minutes are components of the span rather than totals, and seconds are
           // dropped. For example, 41 seconds gives Hours 0 and Minutes 0, so the single-minute
           // text; 20 minutes gives the minutes format with 20; 126 minutes 37 seconds gives the
           // hours-minutes format with 2 and 6.
           return journeyDuration.Hours switch
            {
                0 => journeyDuration.Minutes <= 1 ?
                    MyDriveDashboardStrings.JourneyDurationMinuteText :
                    string.Format(MyDriveDashboardStrings.JourneyDurationMinutesTextFormat, journeyDuration.Minutes),
                _ => string.Format(MyDriveDashboardStrings.JourneyDistanceHoursMinutesTextFormat, journeyDuration.Hours, journeyDuration.Minutes)
            };
        }

        private ElementRoundelViewModel GetScoreRoundel(int journeyOverallScore)
        {
            var scoreStatus = _scoreStatusConverter.Convert(journeyOverallScore);
            // The incomplete-journey pip is always off for cards built here.
            return new ElementRoundelViewModel(scoreStatus, journeyOverallScore, showIncompleteJourneyPip: false);
        }
    }
}
