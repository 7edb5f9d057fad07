/*
 * Shows one driving component score as a row: a name with an icon, a coloured "score (delta)" text
 * and a progress bar. The constructor inflates the row layout, keeps the three views that change
 * per score and fills the fixed min and max labels once. SetUp must then be called with display
 * data to fill the rest. The score colour comes from ScoreMappings for the score status, and
 * GetDeltaTextColor picks the colour for the change.
 */
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using System;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class MyDriveComponentInsightsScoreView : FrameLayout
    {
        private readonly TextView _labelComponentScoreName;
        private readonly TextView _labelComponentScoreValue;
        private readonly ProgressBar _progressComponentScore;

        /// <summary>
        /// The shorter constructors chain down to the four-argument one, passing null attributes
        /// and zero styles, so every path inflates the layout.
        /// </summary>
        public MyDriveComponentInsightsScoreView(Context context)
            : this(context, null)
        {
        }

        public MyDriveComponentInsightsScoreView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public MyDriveComponentInsightsScoreView(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context, attrs, defStyleAttr, 0)
        {
        }

        public MyDriveComponentInsightsScoreView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Inflation has to come before the FindViewById lookups, which search the children
            // just attached to this frame.
            Inflate(context, Resource.Layout.my_drive_component_insight_score, this);
            _labelComponentScoreName = FindViewById<TextView>(Resource.Id.label_component_score_name);
            _labelComponentScoreValue = FindViewById<TextView>(Resource.Id.label_component_score_value);
            _progressComponentScore = FindViewById<ProgressBar>(Resource.Id.progress_component_score);

            FindViewById<TextView>(Resource.Id.label_component_score_min).Text = MyDriveDashboardStrings.ComponentScoreNegativeLabel;
            FindViewById<TextView>(Resource.Id.label_component_score_max).Text = MyDriveDashboardStrings.ComponentScorePositiveLabel;
        }

        public void SetUp(MyDriveComponentInsightsScoreDisplayData displayData)
        {
            var scoreTypeMapping = ScoreMappings.GetScoreTypeMapping(displayData.ScoreType);
            _labelComponentScoreName.Text = scoreTypeMapping.Name;
            // The mapping's image resource goes in the left compound drawable slot; the zeros
            // leave the other three sides empty.
            _labelComponentScoreName.SetCompoundDrawablesWithIntrinsicBounds(scoreTypeMapping.ImageResource, 0, 0, 0);

            var scoreStatusColorResource = ScoreMappings.GetScoreStatusColorResource(displayData.ScoreStatus);
            var deltaTextColorResource = GetDeltaTextColor(displayData.DeltaStatus);

            var scoreText = displayData.Score.ToString();
            // Only a Green delta gets an explicit plus sign; for other statuses the number is
            // printed as is, so a negative change keeps its own minus sign, e.g. -4 gives "-4".
            var deltaText = displayData.DeltaStatus != ScoreDeltaStatus.Green
                ? displayData.Delta.ToString()
                : $"+{displayData.Delta}";
            // For example, a score of 72 with a change of 3 (status Green) gives "72 (+3)".
            var scoreDeltaText = scoreText + " (" + deltaText + ")";

            var spannableString = new SpannableString(scoreDeltaText);
            spannableString.SetColorSpan(Context, scoreStatusColorResource, scoreDeltaText, scoreText);
            // The start index from LastIndexOf puts the delta span inside the brackets: in "33
            // (3)" the text "3" first appears at index 0 inside the score, but its last match is
            // at index 4.
            spannableString.SetColorSpan(Context, deltaTextColorResource, scoreDeltaText, deltaText, scoreDeltaText.LastIndexOf(deltaText, StringComparison.Ordinal));
            _labelComponentScoreValue.TextFormatted = spannableString;

            // The boolean result of TrySetProgressColor is discarded, so if the tint cannot be set
            // the bar keeps its existing colour.
            _progressComponentScore.TrySetProgressColor(ContextCompat.GetColorStateList(Context, Resource.Color.progressbar_score),
                out var _);
            // Progress takes the raw score; how much of the bar it fills depends on the bar's
            // maximum, which comes from the layout.
            _progressComponentScore.Progress = displayData.Score;
        }

        /// <summary>
        /// A decrease (Red) shows red and an increase (Green) green. Any other status falls back to grey.
        /// </summary>
        private static int GetDeltaTextColor(ScoreDeltaStatus deltaStatus)
        {
            switch (deltaStatus)
            {
                case ScoreDeltaStatus.Red:
                    return Resource.Color.text_color_red;
                case ScoreDeltaStatus.Green:
                    return Resource.Color.text_color_green;
                default:
                    return Resource.Color.text_color_grey;
            }
        }
    }
}
