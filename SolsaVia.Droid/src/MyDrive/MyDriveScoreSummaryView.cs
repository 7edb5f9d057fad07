/*
 * Summary panel made of five MyDrive component score rows: braking, acceleration, cornering, speed
 * and phone distraction. The constructors chain to the four-argument one, which inflates the
 * summary layout into this view and finds one MyDriveComponentScoreView per category. SetUp passes
 * each category's display data to its row, and each row resolves its name, icon and colour through
 * ScoreMappings. A score type or status that is not supported in any entry throws from that row.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using SolsaVia.Core.ViewModels.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive
{
    public class MyDriveScoreSummaryView : FrameLayout
    {
        private readonly MyDriveComponentScoreView _componentScoreAcceleration;
        private readonly MyDriveComponentScoreView _componentScoreBraking;
        private readonly MyDriveComponentScoreView _componentScoreCornering;
        private readonly MyDriveComponentScoreView _componentScorePhoneDistraction;

        private readonly MyDriveComponentScoreView _componentScoreSpeed;

        public MyDriveScoreSummaryView(Context context) : this(context, null)
        {
        }

        public MyDriveScoreSummaryView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public MyDriveScoreSummaryView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        /// <summary>
        /// The layout has to contain these five ids as MyDriveComponentScoreView elements, because
        /// SetUp calls each field without a null check.
        /// </summary>
        public MyDriveScoreSummaryView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Inflate(Context, Resource.Layout.view_my_drive_score_summary, this);

            _componentScoreBraking = FindViewById<MyDriveComponentScoreView>(Resource.Id.view_my_drive_score_summary_score_braking);
            _componentScoreAcceleration = FindViewById<MyDriveComponentScoreView>(Resource.Id.view_my_drive_score_summary_score_acceleration);
            _componentScoreCornering = FindViewById<MyDriveComponentScoreView>(Resource.Id.view_my_drive_score_summary_score_cornering);
            _componentScoreSpeed = FindViewById<MyDriveComponentScoreView>(Resource.Id.view_my_drive_score_summary_score_speed);
            _componentScorePhoneDistraction = FindViewById<MyDriveComponentScoreView>(Resource.Id.view_my_drive_score_summary_score_phone_distraction);
        }

        /// <summary>
        /// Rows are filled in the order shown; if one throws, the rows after it keep their previous
        /// content.
        /// </summary>
        public void SetUp(MyDriveScoreSummaryDisplayData displayData)
        {
            _componentScoreBraking.SetUp(displayData.BrakingScore);
            _componentScoreAcceleration.SetUp(displayData.AccelerationScore);
            _componentScoreCornering.SetUp(displayData.CorneringScore);
            // The speed row is fed from SpeedingScore.
            _componentScoreSpeed.SetUp(displayData.SpeedingScore);
            _componentScorePhoneDistraction.SetUp(displayData.PhoneDistractionScore);
        }
    }
}
