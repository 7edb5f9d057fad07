/*
 * Shows one title and value pair from a journey score breakdown. The constructor inflates the item
 * layout and caches its two labels. SetUp copies the already formatted strings from
 * SummaryBreakdownDisplayData into them without any parsing or colouring.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class SummaryBreakdownView : FrameLayout
    {
        private readonly TextView _labelScoreBreakdownTitle;
        private readonly TextView _labelScoreBreakdownValue;

        public SummaryBreakdownView(Context context)
            : this(context, null)
        {
        }

        public SummaryBreakdownView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        /// <summary>
        /// This overload passes defStyleAttr on as both the style attribute and the style resource.
        /// </summary>
        public SummaryBreakdownView(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context, attrs, defStyleAttr, defStyleAttr)
        {
        }

        public SummaryBreakdownView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Inflate(Context, Resource.Layout.my_drive_journey_breakdown_item, this);

            _labelScoreBreakdownValue = FindViewById<TextView>(Resource.Id.label_score_breakdown_value);
            _labelScoreBreakdownTitle = FindViewById<TextView>(Resource.Id.label_score_breakdown_title);
        }

        /// <summary>
        /// Calling SetUp again simply overwrites both labels, so one view can show another item.
        /// </summary>
        public void SetUp(SummaryBreakdownDisplayData displayData)
        {
            _labelScoreBreakdownValue.Text = displayData.Value;
            _labelScoreBreakdownTitle.Text = displayData.Title;
        }
    }
}
