/*
 * Builds an optional tailored-insight card from five per-area driving scores and the insight
 * content returned by IMyDriveInsightsContentBehavior. GetInsightCard reads the scores and returns
 * nothing when every area is perfect or the content is unusable. Otherwise it picks the
 * lowest-scoring area and uses the first matching content item for the card's title, text, image
 * and tap action. When several areas tie for lowest, a record in the key-value store holds the
 * chosen area with its week and year. That record keeps the choice fixed within a week and rotates
 * it the following week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.MyDrive;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.ViewModels.MyDrive.Insights;
using SolsaVia.Core.Extensions;
using SolsaVia.Core.Models.MyDrive;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public class MyDriveTailoredInsightsCardMapper : IMyDriveTailoredInsightsCardMapper
    {
        /// <summary>
        /// An area scoring exactly this needs no insight. The card is dropped only when all five
        /// areas equal it.
        /// </summary>
        private const int PerfectScore = 100;
        private const int DaysInAWeek = 7;
        private const string InsightImageUrlFormat = "shared/mobile/solsavia/mydrive/{0}.png";
        private const string InsightImageNameAcceleration = "acceleration";
        private const string InsightImageNameBraking = "braking";
        private const string InsightImageNameCornering = "cornering";
        private const string InsightImageNameSpeed = "speed";
        private const string InsightImageNamePhoneDistraction = "phone-distraction";
        /// <summary>
        /// Key under which the JSON visibility record (area, week, year) is read and overwritten.
        /// </summary>
        private const string InsightVisibilityRecordKey = "InsightVisibilityRecord";

        private readonly IInsightsTestDataProvider _insightsDataProvider;
        private readonly IMyDriveInsightsContentBehavior _myDriveInsightsContentBehavior;
        private readonly string _contentBaseUrl;
        private readonly IKeyValueStore _keyValueStore;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly ISimpleNavigator _simpleNavigator;

        /// <summary>
        /// Pairs an insight area with its score so the five areas can be compared and filtered in
        /// the same way.
        /// </summary>
        private class LatestScore
        {
            public LatestScore(InsightType scoreType, int score)
            {
                ScoreType = scoreType;
                Score = score;
            }

            public InsightType ScoreType { get; }
            public int Score { get; }
        }

        public MyDriveTailoredInsightsCardMapper(
            IInsightsTestDataProvider insightsDataProvider,
            IMyDriveInsightsContentBehavior myDriveInsightsContentBehavior,
            ServerConfiguration serverConfiguration,
            IKeyValueStore keyValueStore,
            IDateTimeProvider dateTimeProvider,
            ISimpleNavigator simpleNavigator)
        {
            _insightsDataProvider = insightsDataProvider;
            _myDriveInsightsContentBehavior = myDriveInsightsContentBehavior;
            // The base URL is read once here, so card images use the value present at
            // construction.
            _contentBaseUrl = serverConfiguration.ContentBaseUrl;
            _keyValueStore = keyValueStore;
            _dateTimeProvider = dateTimeProvider;
            _simpleNavigator = simpleNavigator;
        }

        public async Task<ElementLargeActionViewModel> GetInsightCard()
        {
            // The provider returns a tuple, and only its first item is used for scoring.
            var weeklyUserScores = await _insightsDataProvider.GetTestData();
            var latestScores = GetLatestScores(weeklyUserScores.Item1);
            // Insight content is fetched even when the scores later turn out to need no card.
            var insightsResult = await _myDriveInsightsContentBehavior.GetInsights();

            if (NoInsightsNeeded(latestScores) || !InsightsResultIsValid(insightsResult))
            {
                return null;
            }

            // This selection also writes the visibility record, so the store is updated even when
            // no matching insight is found below.
            var insightType = SelectInsightTypeToDisplay(latestScores);
            // Returns no card if the content has no insight of the selected type, since only
            // non-emptiness is checked beforehand.
            var firstInsight = insightsResult.ResultData.Insights.FirstOrDefault(x => x.Type == insightType);
            if (firstInsight == null)
            {
                return null;
            }

            // Details must hold at least one entry, since First() throws on an empty sequence. The
            // command captures firstInsight and passes it to NavigateToInsights when tapped.
            return new ElementLargeActionViewModel(
                firstInsight.Title,
                firstInsight.Details.First().Content,
                GetInsightImageData(firstInsight.Type),
                new NonMvvmCrossAutoResettingAsyncCommand<string>(_ => NavigateToInsights(firstInsight), 1000));
        }

        /// <summary>
        /// The list order (acceleration, braking, cornering, speed, phone distraction) decides
        /// which area wins a tie when nothing is skipped.
        /// </summary>
        private IEnumerable<LatestScore> GetLatestScores(Bellalin.Mobile.Repositories.Models.ScoreSummary thisWeekSummary)
        {
            return new List<LatestScore>
            {
                new LatestScore(InsightType.Acceleration, thisWeekSummary.AccelerationScore),
                new LatestScore(InsightType.Braking, thisWeekSummary.BrakingScore),
                new LatestScore(InsightType.Cornering, thisWeekSummary.CorneringScore),
                new LatestScore(InsightType.Speed, thisWeekSummary.SpeedingScore),
                new LatestScore(InsightType.PhoneDistraction, thisWeekSummary.DistractedDrivingScore)
            };
        }

        private bool NoInsightsNeeded(IEnumerable<LatestScore> latestScores)
        {
            return latestScores.All(x => x.Score == PerfectScore);
        }


        /// <summary>
        /// A result counts only when there is no error and the insight list is non-empty. A null
        /// ResultData or null list also fails.
        /// </summary>
        private bool InsightsResultIsValid(Result<DrivingInsights> insightsResult)
        {
            return insightsResult.Error == null
                && insightsResult.ResultData?.Insights != null
                && insightsResult.ResultData.Insights.Any();
        }

        /// <summary>
        /// Picks the lowest-scoring area and stores it with this week's number and year, so later
        /// loads this week keep it and next week can skip it when there is a tie again.
        /// </summary>
        private InsightType SelectInsightTypeToDisplay(IEnumerable<LatestScore> latestScores)
        {
            var skippedInsight = InsightType.Unknown;
            // latestScores always holds five entries from GetLatestScores, so Min never runs on an
            // empty sequence.
            var minScore = latestScores.Min(x => x.Score);
            // This is a deferred query. Count, Any and First below each re-run it against the same
            // list.
            var minScores = latestScores.Where(x => x.Score == minScore);

            // Example: braking 60 and cornering 60, with the rest higher, gives two entries and
            // enters this branch. A single lowest area skips the branch and is always chosen.
            if (minScores.Count() > 1)
            {
                // If two insights share the lowest score, we will try to switch which one is shown to the user each week.
                // This logic looks at last week's stored data and skips the insight accordingly (if relevant)
                var defaultStr = InsightVisibilityRecordTransforms.DefaultJsonString();
                var lastWeek = GetLastWeekInfo();
                // When nothing is stored, the default JSON string is parsed instead.
                var jsonStr = _keyValueStore.GetString(InsightVisibilityRecordKey, defaultStr);
                var visibilityRecord = InsightVisibilityRecordTransforms.FromJsonString(jsonStr);

                // A record written this week keeps its choice while that area is still tied lowest.
                var currentWeek = GetThisWeekInfo();
                if (visibilityRecord.Week == currentWeek.Item1
                    && visibilityRecord.Year == currentWeek.Item2
                    && minScores.Any(x => x.ScoreType == visibilityRecord.InsightType))
                {
                    return visibilityRecord.InsightType;
                }

                // Otherwise the record only counts if it was written in the previous calendar week;
                // older records leave skippedInsight as Unknown.
                if (visibilityRecord.Week == lastWeek.Item1
                    && visibilityRecord.Year == lastWeek.Item2)
                {
                    // Example: if braking was shown last week and braking and cornering are still
                    // tied, braking is skipped and cornering is picked.
                    skippedInsight = visibilityRecord.InsightType;
                }
            }

            // This never throws. With one lowest area skippedInsight is Unknown, and with two or
            // more tied areas at most one can equal the skipped type. A record from this week
            // whose area has left the tie matches neither week check, so the first tied area in
            // list order is picked.
            var insightToDisplay = minScores.First(x => x.ScoreType != skippedInsight).ScoreType;
            var thisWeek = GetThisWeekInfo();
            var newRecord = InsightVisibilityRecordTransforms.AsJsonString(insightToDisplay, thisWeek.Item1, thisWeek.Item2);
            // This write happens on every call that does not reuse this week's stored choice.
            _keyValueStore.PutString(InsightVisibilityRecordKey, newRecord);

            return insightToDisplay;
        }

        /// <summary>
        /// Example: Braking gives "shared/mobile/solsavia/mydrive/braking.png", which is then
        /// joined to the base URL by UriConcatenator.
        /// </summary>
        private ImageData GetInsightImageData(InsightType insightType)
        {
            var url = string.Format(InsightImageUrlFormat, GetInsightImageName(insightType));
            var urlString = UriConcatenator.CreateUri(_contentBaseUrl, url).AbsoluteUri;
            return new ImageData(ImageSource.Remote, urlString);
        }

        private string GetInsightImageName(InsightType insightType)
        {
            switch (insightType)
            {
                case InsightType.Acceleration:
                    return InsightImageNameAcceleration;
                case InsightType.Braking:
                    return InsightImageNameBraking;
                case InsightType.Cornering:
                    return InsightImageNameCornering;
                case InsightType.Speed:
                    return InsightImageNameSpeed;
                case InsightType.PhoneDistraction:
                    return InsightImageNamePhoneDistraction;
                // Unknown or any other value throws. GetInsightCard only passes one of the five
                // areas listed here, because the chosen type comes from GetLatestScores.
                default:
                    throw new ArgumentException("Insights type image not available!", nameof(insightType));
            }
        }

        private Task NavigateToInsights(Insight insights)
        {
            var navigationData = new MyDriveInsightNavigationData(insights);
            // The insight is encoded into a dictionary for navigation to
            // MyDriveInsightDetailViewModel. The returned task is already complete.
            var navigationDictionary = navigationData.EncodeIntoDictionary();
            _simpleNavigator.NavigateTo<MyDriveInsightDetailViewModel>(navigationDictionary);
            return Task.CompletedTask;
        }

        private (int, int) GetThisWeekInfo()
        {
            var today = _dateTimeProvider.CurrentDateLocal();
            var week = GetWeekFromDate(today);
            return (week, today.Year);
        }

        /// <summary>
        /// Going back seven days and taking that date's own year keeps the pair correct across New
        /// Year. On 3 January, last week resolves to a late-December week of the previous year.
        /// </summary>
        private (int, int) GetLastWeekInfo()
        {
            var lastWeek = _dateTimeProvider.CurrentDateLocal().AddDays(DaysInAWeek * -1);
            var week = GetWeekFromDate(lastWeek);
            return (week, lastWeek.Year);
        }

        private int GetWeekFromDate(DateTime date)
        {
            // Under the FirstDay rule, week 1 is the possibly partial week containing 1 January,
            // and each Monday starts a new week. So late-December dates get the highest numbers
            // and early January restarts at 1.
            return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(
                date,
                System.Globalization.CalendarWeekRule.FirstDay,
                DayOfWeek.Monday);
        }
    }
}
