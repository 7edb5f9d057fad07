/*
 * Custom FrameLayout that draws the progress summary at the top of the overview screen. Every
 * constructor ends in the four-argument one, which inflates the layout into this view and looks up
 * its parts once; SetUp then fills it from MyDriveOverviewProgressDisplayData. The display data
 * picks one of two arrangements: a completion notice with a divider, in which the info button is
 * re-anchored beside the header, or a sub-header with top and bottom timelines. In both cases the
 * info button opens a tooltip with a fixed progress text.
 */
#region

using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Tooltip;
using Bellalin.Mobile.Presentation.Tooltip;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

#endregion

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class MyDriveOverviewProgressView : FrameLayout
    {
        private readonly ConstraintLayout _constraintMyDriveOverviewProgress;
        private readonly TextView _labelMyDriveOverviewProgressHeader;
        private readonly TextView _labelMyDriveOverviewProgressSubHeader;
        private readonly TextView _labelMyDriveCompletionState;
        private readonly ImageView _buttonMyDriveOverviewProgressInformation;
        private readonly View _tooltipPlaceholderView;
        private readonly View _completionDivider;
        private readonly ElementTimelineView _timelineMyDriveOverviewProgressBottom;
        private readonly ElementTimelineView _timelineMyDriveOverviewProgressTop;
        
        
        /// <summary>
        /// Each shorter constructor forwards defaults (null attributes, zero style attribute and
        /// zero style resource) to the four-argument one, which does all the work.
        /// </summary>
        public MyDriveOverviewProgressView(Context context) : this(context, null)
        {
                
        }
        
        public MyDriveOverviewProgressView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
                
        }

        public MyDriveOverviewProgressView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
                
        }

        public MyDriveOverviewProgressView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Inflating with this as root makes the layout a child of this FrameLayout, so the
            // FindViewById calls below search inside it.
            Inflate(context, Resource.Layout.view_my_drive_overview_progress, this);
            _constraintMyDriveOverviewProgress = FindViewById<ConstraintLayout>(Resource.Id.constraint_my_drive_overview_progress);
            _labelMyDriveOverviewProgressHeader = FindViewById<TextView>(Resource.Id.label_my_drive_overview_progress_header);
            _labelMyDriveOverviewProgressSubHeader = FindViewById<TextView>(Resource.Id.label_my_drive_overview_progress_sub_header);
            _buttonMyDriveOverviewProgressInformation = FindViewById<ImageView>(Resource.Id.button_my_drive_overview_progress_information);
            // Placeholder view handed to the tooltip each time it is shown, alongside the info
            // button as anchor.
            _tooltipPlaceholderView = FindViewById<View>(Resource.Id.tooltip_placeholder_view);
            _timelineMyDriveOverviewProgressTop = FindViewById<ElementTimelineView>(Resource.Id.timeline_my_drive_overview_progress_top);
            _timelineMyDriveOverviewProgressBottom = FindViewById<ElementTimelineView>(Resource.Id.timeline_my_drive_overview_progress_bottom);
            _completionDivider = FindViewById<View>(Resource.Id.completion_divider);
            _labelMyDriveCompletionState = FindViewById<TextView>(Resource.Id.label_my_drive_completion_state);
        }

        public void SetUp(MyDriveOverviewProgressDisplayData displayData)
        {
            // A new tooltip view and tooltip content are created on each SetUp call and captured
            // by the click handler added below.
            var tooltipView = new TooltipView();
            var overviewToolTip = new Tooltip { Text = MyDriveDashboardStrings.ProgressInfoText };
            _buttonMyDriveOverviewProgressInformation.Click += (sender, arg) =>
            {
                tooltipView.Show(Context, _tooltipPlaceholderView, _buttonMyDriveOverviewProgressInformation, overviewToolTip);
            };
            
            _labelMyDriveOverviewProgressHeader.Text = displayData.Header;

            // The completion branch hides the sub-header and both timelines and shows the divider
            // and completion label; the else branch changes only the divider and label visibility,
            // leaving the other views as the layout or an earlier call left them.
            if (displayData.ShouldDisplayCompletionStateNotification)
            {
                _labelMyDriveOverviewProgressSubHeader.Visibility = ViewStates.Gone;
                _timelineMyDriveOverviewProgressTop.Visibility = ViewStates.Gone;
                _timelineMyDriveOverviewProgressBottom.Visibility = ViewStates.Gone;
                _completionDivider.Visibility = ViewStates.Visible;
                _labelMyDriveCompletionState.Visibility = ViewStates.Visible;

                // The dimension is read in pixels as a float and truncated to int, then used as
                // the gap between the header's end and the button's start.
                var buttonStartMargin = (int)Resources.GetDimension(Resource.Dimension.keyline_online_twenty_percent);
                // Clone copies the layout's current constraints, so ApplyTo writes back everything
                // unchanged except the three connections below.
                var set = new ConstraintSet();
                set.Clone(_constraintMyDriveOverviewProgress);
                set.Connect(Resource.Id.button_my_drive_overview_progress_information, ConstraintSet.Start, Resource.Id.label_my_drive_overview_progress_header, ConstraintSet.End, buttonStartMargin);
                // Tying the button's top and bottom to the header's top and bottom centres it
                // vertically on the header, while the start connection places it just after the
                // header text.
                set.Connect(Resource.Id.button_my_drive_overview_progress_information, ConstraintSet.Top, Resource.Id.label_my_drive_overview_progress_header, ConstraintSet.Top, 0);
                set.Connect(Resource.Id.button_my_drive_overview_progress_information, ConstraintSet.Bottom, Resource.Id.label_my_drive_overview_progress_header, ConstraintSet.Bottom, 0);
                set.ApplyTo(_constraintMyDriveOverviewProgress);
                
                _labelMyDriveCompletionState.Text = displayData.CompletionStateNotification;
            }
            else
            {
                _labelMyDriveCompletionState.Visibility = ViewStates.Gone;
                _completionDivider.Visibility = ViewStates.Gone;
                
                // The sub-header and both timelines are filled only here; in the completion branch
                // they keep their previous content while hidden.
                _labelMyDriveOverviewProgressSubHeader.Text = displayData.SubHeader;

                _timelineMyDriveOverviewProgressTop.SetUp(displayData.ElementTopTimeline);
                _timelineMyDriveOverviewProgressBottom.SetUp(displayData.ElementBottomTimeline);
            }
        }
    }
}
