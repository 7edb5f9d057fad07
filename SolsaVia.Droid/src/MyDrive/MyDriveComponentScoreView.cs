/*
 * Turns one MyDriveComponentScoreDisplayData into a labelled score row with a name and icon, a
 * coloured value label and a coloured progress bar. Every constructor chains down to the
 * four-argument one. That one inflates the row layout into this FrameLayout and caches the three
 * views that SetUp later changes, so SetUp only works on a constructed view. SetUp gets the name,
 * icon and status colour from ScoreMappings.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Content;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive
{
    public class MyDriveComponentScoreView : FrameLayout
    {
        private readonly TextView _labelComponentScoreName;
        private readonly TextView _labelComponentScoreValue;
        private readonly ProgressBar _progressComponentScore;

        public MyDriveComponentScoreView(Context context) : this(context, null)
        {
        }

        public MyDriveComponentScoreView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public MyDriveComponentScoreView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public MyDriveComponentScoreView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Passing this as the root attaches the inflated layout to this view, which is why the
            // FindViewById calls below find its children.
            Inflate(context, Resource.Layout.list_item_my_drive_component_score, this);

            _labelComponentScoreName = FindViewById<TextView>(Resource.Id.label_component_score_name);
            _labelComponentScoreValue = FindViewById<TextView>(Resource.Id.label_component_score_value);
            _progressComponentScore = FindViewById<ProgressBar>(Resource.Id.progress_component_score);
            // The two end labels of the bar get fixed text here once, since SetUp never touches
            // them.
            FindViewById<TextView>(Resource.Id.view_my_drive_dashboard_label_component_score_negative).Text = MyDriveDashboardStrings.ComponentScoreNegativeLabel;
            FindViewById<TextView>(Resource.Id.view_my_drive_dashboard_label_component_score_positive).Text = MyDriveDashboardStrings.ComponentScorePositiveLabel;
        }

        public void SetUp(MyDriveComponentScoreDisplayData displayData)
        {
            // Throws ArgumentException for a score type with no ScoreMappings entry, before any
            // view is changed.
            var scoreType = ScoreMappings.GetScoreTypeMapping(displayData.ScoreType);

            _labelComponentScoreName.Text = scoreType.Name;
            // The icon goes on the left; the zeros for top, right and bottom mean no drawable on
            // those sides.
            _labelComponentScoreName.SetCompoundDrawablesWithIntrinsicBounds(scoreType.ImageResource, 0, 0, 0);

            // The value text and the bar share one colour list; a status other than Good, Ok or
            // Poor throws here, after the name and icon are already set.
            var scoreColor = ContextCompat.GetColorStateList(Context, ScoreMappings.GetScoreStatusColorResource(displayData.ScoreStatus));

            _labelComponentScoreValue.Text = displayData.Label;
            _labelComponentScoreValue.SetTextColor(scoreColor);
            // The success flag is discarded.
            _progressComponentScore.TrySetProgressColor(scoreColor, out _);
            _progressComponentScore.Progress = displayData.Value;
        }
    }
}
