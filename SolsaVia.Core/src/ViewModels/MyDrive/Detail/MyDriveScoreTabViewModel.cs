/*
 * Fills the score tab of the MyDrive overview with display data built from one score summary taken
 * from the test data provider. SetUp converts the overall score into a roundel status and maps the
 * five behaviour scores into a summary. It also maps distance, duration and trip count into
 * breakdowns and adds one link to the score calculation explanation. IsEmpty starts true and is
 * set false only after every display property has been assigned, so it reads true until setup has
 * filled the tab.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.Commands.MyDrive;
using SolsaVia.Core.Converter.MyDrive;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    /// <summary>
    /// One of the three tab view models the overview resolves by this class name; the setup and
    /// visibility overrides come from BaseMyDriveTabViewModel.
    /// </summary>
    public class MyDriveScoreTabViewModel : BaseMyDriveTabViewModel
    {
        private readonly IMyDriveNavigationCommandCreator _myDriveNavigationCommandCreator;
        private readonly IMyDriveScoreStatusConverter _scoreStatusConverter;
        private readonly IMyDriveScoreSummaryDisplayDataMapper _scoreSummaryDisplayDataMapper;
        private readonly IScoreTestDataProvider _scoreTestDataProvider;
        private readonly ISummaryBreakdownDisplayDataMapper _summaryBreakdownDisplayDataMapper;
        private SummaryBreakdownDisplayData _distanceBreakdownDisplayData;
        private SummaryBreakdownDisplayData _durationBreakdownDisplayData;
        /// <summary>
        /// Starts true; SetUp sets it false as its final step.
        /// </summary>
        private bool _isEmpty = true;
        private ElementLinksViewModel _scoreCalculationElementViewModel;
        private ElementRoundelViewModel _scoreRoundelViewModel;
        private MyDriveScoreSummaryDisplayData _scoreSummaryDisplayData;
        private SummaryBreakdownDisplayData _tripCountBreakdownDisplayData;

        public MyDriveScoreTabViewModel(IAnalyticsTracker analyticsTracker,
            IMyDriveScoreSummaryDisplayDataMapper scoreSummaryDisplayDataMapper,
            ISummaryBreakdownDisplayDataMapper summaryBreakdownDisplayDataMapper,
            IMyDriveNavigationCommandCreator myDriveNavigationCommandCreator,
            IMyDriveScoreStatusConverter scoreStatusConverter,
            IScoreTestDataProvider scoreTestDataProvider)
            : base(analyticsTracker)
        {
            _scoreSummaryDisplayDataMapper = scoreSummaryDisplayDataMapper;
            _summaryBreakdownDisplayDataMapper = summaryBreakdownDisplayDataMapper;
            _myDriveNavigationCommandCreator = myDriveNavigationCommandCreator;
            _scoreStatusConverter = scoreStatusConverter;
            _scoreTestDataProvider = scoreTestDataProvider;
        }

        /// <summary>
        /// A fixed description from the string resources that does not depend on loaded data.
        /// </summary>
        public override string TabDescriptionText => MyDriveStrings.ScoreTabDescriptionText;

        public override bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public ElementRoundelViewModel ScoreRoundelViewModel
        {
            get => _scoreRoundelViewModel;
            set => SetProperty(ref _scoreRoundelViewModel, value);
        }

        public MyDriveScoreSummaryDisplayData ScoreSummaryDisplayData
        {
            get => _scoreSummaryDisplayData;
            set => SetProperty(ref _scoreSummaryDisplayData, value);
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
        /// Runs synchronously and returns a completed task; every value on the tab comes from the
        /// one summary returned by GetTestData.
        /// </summary>
        public override Task SetUp()
        {
            var testScoreSummary = _scoreTestDataProvider.GetTestData();
            // The overall score is passed twice: once through the status converter to choose the
            // roundel's status, and once as the raw value shown.
            ScoreRoundelViewModel = new ElementRoundelViewModel(
                _scoreStatusConverter.Convert(testScoreSummary.OverallScore),
                testScoreSummary.OverallScore);
            // Argument order fixes which behaviour score goes where: acceleration, braking,
            // cornering, distracted driving, speeding.
            ScoreSummaryDisplayData = _scoreSummaryDisplayDataMapper.GetDisplayData(
                testScoreSummary.AccelerationScore,
                testScoreSummary.BrakingScore,
                testScoreSummary.CorneringScore,
                testScoreSummary.DistractedDrivingScore,
                testScoreSummary.SpeedingScore);
            // Each breakdown is mapped from a single summary field by its own mapper method.
            DistanceBreakdownDisplayData =
                _summaryBreakdownDisplayDataMapper.GetDistanceBreakdownDisplayData(testScoreSummary.Distance);
            DurationBreakdownDisplayData =
                _summaryBreakdownDisplayDataMapper.GetDurationBreakdownDisplayData(testScoreSummary.Duration);
            TripCountBreakdownDisplayData =
                _summaryBreakdownDisplayDataMapper.GetTripCountBreakdownDisplayData(testScoreSummary.NumberOfTrips);
            // The links element holds one entry whose label is the details link text and whose
            // command comes from the navigation command creator.
            var scoreCalculationItems = new List<KeyValuePair<string, IAsyncCommand>>
            {
                new KeyValuePair<string, IAsyncCommand>(MyDriveDashboardStrings.ScoreCalculationDetailsLink,
                    _myDriveNavigationCommandCreator.GetScoreCalculationExplanationCommand())
            };
            // The same link text is also passed as the element's second argument, and the
            // remaining options are passed as fixed values.
            ScoreCalculationElementViewModel = new ElementLinksViewModel(
                scoreCalculationItems,
                MyDriveDashboardStrings.ScoreCalculationDetailsLink,
                true,
                null,
                ElementTextStyle.Detail);
            // Set last so IsEmpty turns false only after all the properties above are assigned.
            IsEmpty = false;

            return Task.CompletedTask;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();

            // Reports the score tab state each time the view becomes visible, after the base
            // handling has run.
            AnalyticsTracker.ReportAppState(MyDriveTags.ScoreTabPageTag);
        }
    }
}
