/*
 * Builds the insights tab's bindable state from a pair of weekly score summaries. SetUp takes this
 * week and last week from the data provider, hands both to the overall and detail score mappers,
 * hands only this week's distance, duration and trip count to the breakdown mapper, builds one
 * score-calculation link, and then awaits the tailored tip card. Every public section is stored
 * through a setter that calls SetProperty, so bindings are notified as each part is filled in.
 * IsEmpty becomes false before the card is awaited, and ShowInsightsCard then follows whether a
 * card came back. ViewIsVisible adds the tab's analytics report on top of the base class's
 * handling.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.DashboardCards.MyDrive;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    /// <summary>
    /// Insights tab that compares this week with last week, overall and per category, and adds
    /// totals, a score calculation link and an optional tip card.
    /// </summary>
    public class MyDriveInsightsTabViewModel : BaseMyDriveTabViewModel
    {
        /// <summary>
        /// Mappers that turn score summaries into display data; all are set once in the constructor
        /// and never reassigned.
        /// </summary>
        private readonly IMyDriveInsightsDetailScoreDisplayDataMapper _insightsDetailScoreDisplayDataMapper;
        private readonly IMyDriveInsightsOverallScoreDisplayDataMapper _insightsOverallScoreDisplayDataMapper;
        /// <summary>
        /// Source of the this-week and last-week summary pair that SetUp reads.
        /// </summary>
        private readonly IInsightsTestDataProvider _insightsTestDataProvider;
        private readonly IMyDriveNavigationCommandCreator _myDriveNavigationCommandCreator;
        private readonly ISummaryBreakdownDisplayDataMapper _summaryBreakdownDisplayDataMapper;
        /// <summary>
        /// Supplies the tip card, which may be null, so its result decides whether the card is
        /// shown.
        /// </summary>
        private readonly IMyDriveTailoredInsightsCardMapper _myDriveTailoredInsightsCardMapper;
        /// <summary>
        /// The tab starts empty and is only marked non-empty once SetUp has filled the score data.
        /// </summary>
        private bool _isEmpty = true;
        /// <summary>
        /// Backing fields for the bound sections; they stay null until SetUp assigns them.
        /// </summary>
        private MyDriveInsightsDetailScoreDisplayData _detailScoreDisplayData;
        private SummaryBreakdownDisplayData _distanceBreakdownDisplayData;
        private SummaryBreakdownDisplayData _durationBreakdownDisplayData;
        private MyDriveInsightsOverallScoreDisplayData _overallScoreDisplayData;
        private ElementLinksViewModel _scoreCalculationElementViewModel;
        private SummaryBreakdownDisplayData _tripCountBreakdownDisplayData;
        /// <summary>
        /// Stays false until SetUp has the card result, so no card is shown before then.
        /// </summary>
        private bool _showInsightsCard;
        private ElementLargeActionViewModel _insightsCardElementViewModel;

        /// <summary>
        /// Only stores the collaborators; nothing is loaded until SetUp runs.
        /// </summary>
        public MyDriveInsightsTabViewModel(
            IAnalyticsTracker analyticsTracker,
            IMyDriveInsightsDetailScoreDisplayDataMapper insightsDetailScoreDisplayDataMapper,
            IMyDriveInsightsOverallScoreDisplayDataMapper insightsOverallScoreDisplayDataMapper,
            ISummaryBreakdownDisplayDataMapper summaryBreakdownDisplayDataMapper,
            IMyDriveNavigationCommandCreator myDriveNavigationCommandCreator,
            IInsightsTestDataProvider insightsTestDataProvider,
            IMyDriveTailoredInsightsCardMapper myDriveTailoredInsightsCardMapper)
            : base(analyticsTracker)
        {
            _insightsDetailScoreDisplayDataMapper = insightsDetailScoreDisplayDataMapper;
            _insightsOverallScoreDisplayDataMapper = insightsOverallScoreDisplayDataMapper;
            _summaryBreakdownDisplayDataMapper = summaryBreakdownDisplayDataMapper;
            _myDriveNavigationCommandCreator = myDriveNavigationCommandCreator;
            _insightsTestDataProvider = insightsTestDataProvider;
            _myDriveTailoredInsightsCardMapper = myDriveTailoredInsightsCardMapper;
        }

        public override string TabDescriptionText => MyDriveStrings.InsightsTabDescriptionText;

        public ElementLargeActionViewModel InsightsCardElementViewModel
        {
            get => _insightsCardElementViewModel;
            set => SetProperty(ref _insightsCardElementViewModel, value);
        }

        public bool ShowInsightsCard
        {
            get => _showInsightsCard;
            set => SetProperty(ref _showInsightsCard, value);
        }

        /// <summary>
        /// Overrides the base flag with a notifying setter; SetUp clears it once the score sections
        /// are filled.
        /// </summary>
        public override bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public MyDriveInsightsOverallScoreDisplayData OverallScoreDisplayData
        {
            get => _overallScoreDisplayData;
            set => SetProperty(ref _overallScoreDisplayData, value);
        }

        public MyDriveInsightsDetailScoreDisplayData DetailScoreDisplayData
        {
            get => _detailScoreDisplayData;
            set => SetProperty(ref _detailScoreDisplayData, value);
        }

        public SummaryBreakdownDisplayData DistanceBreakdownDisplayData
        {
            get => _distanceBreakdownDisplayData;
            set => SetProperty(ref _distanceBreakdownDisplayData, value);
        }

        public SummaryBreakdownDisplayData DurationBreakdownDisplayData
        {
            get => _durationBreakdownDisplayData;
            set => SetProperty(ref _durationBreakdownDisplayData, value);
        }

        public SummaryBreakdownDisplayData TripCountBreakdownDisplayData
        {
            get => _tripCountBreakdownDisplayData;
            set => SetProperty(ref _tripCountBreakdownDisplayData, value);
        }

        public ElementLinksViewModel ScoreCalculationElementViewModel
        {
            get => _scoreCalculationElementViewModel;
            set => SetProperty(ref _scoreCalculationElementViewModel, value);
        }

        /// <summary>
        /// Populates every section from the sample summary pair.
        /// </summary>
        public override async Task SetUp()
        {
            (var thisWeekSummary, var lastWeekSummary) = _insightsTestDataProvider.GetTestData().Result;

            // The overall mapper gets both weeks in order; with the sample pair that is an overall
            // 81 for this week and 55 for last week.
            OverallScoreDisplayData = _insightsOverallScoreDisplayDataMapper.GetDisplayData(thisWeekSummary, lastWeekSummary);
            // The per-category mapper gets the same pair in the same order, this week first, e.g.
            // braking 40 against 20.
            DetailScoreDisplayData = _insightsDetailScoreDisplayDataMapper.GetDisplayData(thisWeekSummary, lastWeekSummary);

            // Distance, time and trip totals use this week's figures only.
            DistanceBreakdownDisplayData = _summaryBreakdownDisplayDataMapper.GetDistanceBreakdownDisplayData(thisWeekSummary.Distance);
            // Passed as a TimeSpan, e.g. 999 hours in the sample data, leaving formatting to the
            // mapper.
            DurationBreakdownDisplayData = _summaryBreakdownDisplayDataMapper.GetDurationBreakdownDisplayData(thisWeekSummary.Duration);
            TripCountBreakdownDisplayData = _summaryBreakdownDisplayDataMapper.GetTripCountBreakdownDisplayData(thisWeekSummary.NumberOfTrips);

            // A one-entry list pairing the link text with its navigation command; the command
            // object is created here at setup, not when the link is tapped.
            var calculationLinks = new List<KeyValuePair<string, IAsyncCommand>> { new KeyValuePair<string, IAsyncCommand>(MyDriveDashboardStrings.ScoreCalculationDetailsLink, _myDriveNavigationCommandCreator.GetScoreCalculationExplanationCommand()) };
            // The link's display text is also passed as the element's second argument.
            ScoreCalculationElementViewModel = new ElementLinksViewModel(calculationLinks, MyDriveDashboardStrings.ScoreCalculationDetailsLink, hasBackground: true, textStyle: ElementTextStyle.mdFootnoteGrey);

            // Set before the tip card is awaited, so the scores can show while the card is still
            // loading.
            IsEmpty = false;

            // Awaited last, so the sections above are already set however long the card takes.
            InsightsCardElementViewModel = await _myDriveTailoredInsightsCardMapper.GetInsightCard();
            // The card is optional; a null result hides it instead of binding an empty element.
            ShowInsightsCard = InsightsCardElementViewModel != null;
        }

        /// <summary>
        /// Reports the tab as viewed each time it becomes visible, not only on first setup.
        /// </summary>
        public override void ViewIsVisible()
        {
            // Base handling runs first, before the tab-specific report.
            base.ViewIsVisible();
            // Reports the insights tab's tag as the current app state, so views of this tab are
            // recorded separately from the journeys tab's own tag.
            AnalyticsTracker.ReportAppState(StringResources.Analytics.MyDriveTags.InsightsTabPageTag);
        }
    }
}
