/*
 * Groups five component score rows (braking, acceleration, cornering, speed and phone distraction)
 * into one panel. The constructor inflates a layout that holds five
 * MyDriveComponentInsightsScoreView children and keeps a reference to each one by id. SetUp then
 * hands each child its own part of the display data, and each child formats and colours its own
 * row.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class MyDriveInsightsDetailScoreView : FrameLayout
    {
        /// <summary>
        /// Each of these fields is looked up once in the constructor and reused on every SetUp
        /// call.
        /// </summary>
        private readonly MyDriveComponentInsightsScoreView _componentInsightsScoreAcceleration;
        private readonly MyDriveComponentInsightsScoreView _componentInsightsScoreBraking;
        private readonly MyDriveComponentInsightsScoreView _componentInsightsScoreCornering;
        private readonly MyDriveComponentInsightsScoreView _componentInsightsScorePhoneDistraction;
        private readonly MyDriveComponentInsightsScoreView _componentInsightsScoreSpeed;

        public MyDriveInsightsDetailScoreView(Context context)
            : this(context, null)
        {
        }

        public MyDriveInsightsDetailScoreView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public MyDriveInsightsDetailScoreView(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context, attrs, defStyleAttr, 0)
        {
        }

        public MyDriveInsightsDetailScoreView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // The layout must declare each component row with the matching id and type, because
            // FindViewById returns null otherwise and the matching SetUp call would then throw.
            Inflate(Context, Resource.Layout.my_drive_insight_detail_score_view, this);

            _componentInsightsScoreBraking = FindViewById<MyDriveComponentInsightsScoreView>(Resource.Id.component_score_braking);
            _componentInsightsScoreAcceleration = FindViewById<MyDriveComponentInsightsScoreView>(Resource.Id.component_score_acceleration);
            _componentInsightsScoreCornering = FindViewById<MyDriveComponentInsightsScoreView>(Resource.Id.component_score_cornering);
            _componentInsightsScoreSpeed = FindViewById<MyDriveComponentInsightsScoreView>(Resource.Id.component_score_speed);
            _componentInsightsScorePhoneDistraction = FindViewById<MyDriveComponentInsightsScoreView>(Resource.Id.component_score_phone_distraction);
        }

        public void SetUp(MyDriveInsightsDetailScoreDisplayData displayData)
        {
            // The order of these calls does not matter: each one touches only its own child view,
            // and the children share no state.
            _componentInsightsScoreBraking.SetUp(displayData.BrakingScore);
            _componentInsightsScoreAcceleration.SetUp(displayData.AccelerationScore);
            _componentInsightsScoreCornering.SetUp(displayData.CorneringScore);
            _componentInsightsScoreSpeed.SetUp(displayData.SpeedScore);
            _componentInsightsScorePhoneDistraction.SetUp(displayData.PhoneDistractionScore);
        }
    }
}
