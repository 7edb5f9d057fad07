/*
 * Shows the overall driving score for this week next to last week's, under a header, with each
 * week shown as coloured "score/100" text and a progress bar. The constructor inflates the layout
 * and caches the seven views. SetUp fills them from a MyDriveInsightsOverallScoreDisplayData.
 * GetColoredScoreText builds the text for both weeks and takes its colour from ScoreMappings for
 * each week's own status, so the two weeks can show different colours.
 */
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class MyDriveInsightsOverallView : FrameLayout
    {
        /// <summary>
        /// All seven view fields are assigned once in the constructor, after inflation, and are
        /// read-only afterwards.
        /// </summary>
        private readonly TextView _headerTextView;
        private readonly ProgressBar _lastWeekProgressBar;
        private readonly TextView _lastWeekScoreTextView;
        private readonly TextView _lastWeekTitleTextView;
        private readonly ProgressBar _thisWeekProgressBar;
        private readonly TextView _thisWeekScoreTextView;
        private readonly TextView _thisWeekTitleTextView;

        public MyDriveInsightsOverallView(Context context) : this(context, null)
        {
        }

        public MyDriveInsightsOverallView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public MyDriveInsightsOverallView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public MyDriveInsightsOverallView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Inflate(context, Resource.Layout.my_drive_insights_overall_view, this);

            _headerTextView = FindViewById<TextView>(Resource.Id.text_my_drive_insight_overall_header);
            _thisWeekScoreTextView = FindViewById<TextView>(Resource.Id.text_my_drive_insight_overall_thisweek_value);
            _lastWeekScoreTextView = FindViewById<TextView>(Resource.Id.text_my_drive_insight_overall_lastweek_value);
            _thisWeekTitleTextView = FindViewById<TextView>(Resource.Id.text_my_drive_insight_overall_thisweek_label);
            _lastWeekTitleTextView = FindViewById<TextView>(Resource.Id.text_my_drive_insight_overall_lastweek_label);
            _thisWeekProgressBar = FindViewById<ProgressBar>(Resource.Id.progress_my_drive_insight_overall_this_week);
            _lastWeekProgressBar = FindViewById<ProgressBar>(Resource.Id.progress_my_drive_insight_overall_last_week);
        }

        public void SetUp(MyDriveInsightsOverallScoreDisplayData viewModel)
        {
            _headerTextView.Text = viewModel.Header;
            // The week titles are fixed strings, yet they are set again on each SetUp along with
            // the data-driven values.
            _thisWeekTitleTextView.Text = MyDriveDashboardStrings.ThisWeekScore;
            _lastWeekTitleTextView.Text = MyDriveDashboardStrings.LastWeekScore;
            _thisWeekScoreTextView.TextFormatted = GetColoredScoreText(viewModel.ThisWeekScore, viewModel.ThisWeekScoreStatus);
            _lastWeekScoreTextView.TextFormatted = GetColoredScoreText(viewModel.LastWeekScore, viewModel.LastWeekScoreStatus);
            // The bars take the raw score; how much each one fills depends on the maximum set in
            // the layout.
            _thisWeekProgressBar.Progress = viewModel.ThisWeekScore;
            _lastWeekProgressBar.Progress = viewModel.LastWeekScore;

            // Both bars use the same colour state list resource, and the boolean result of each
            // call is discarded.
            _thisWeekProgressBar.TrySetProgressColor(ContextCompat.GetColorStateList(Context, Resource.Color.progressbar_score),
                out var _);
            _lastWeekProgressBar.TrySetProgressColor(ContextCompat.GetColorStateList(Context, Resource.Color.progressbar_score),
                out var _);
        }

        /// <summary>
        /// Builds the "score/100" text with only the score part coloured: for a score of 85 the
        /// text is "85/100", the span covers "85", and "/100" keeps the view's default text colour.
        /// </summary>
        private SpannableString GetColoredScoreText(int score, ScoreStatus scoreStatus)
        {
            var scoreStatusColorResource = ScoreMappings.GetScoreStatusColorResource(scoreStatus);
            var scoreText = score.ToString();
            var scoreMaxText = scoreText + "/100";
            var spannableString = new SpannableString(scoreMaxText);
            spannableString.SetColorSpan(Context, scoreStatusColorResource, scoreMaxText, scoreText);
            return spannableString;
        }
    }
}
