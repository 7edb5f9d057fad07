using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.Presentation.Charts;

namespace Bellalin.Mobile.Presentation.Droid.Charts
{
    /// <summary>
    /// A pie chart, one slice per entry (e.g. how a pension's funds are invested).
    /// </summary>
    public class PieChartView : ChartViewBase
    {
        public PieChartView(Context context) : base(context)
        {
        }

        public PieChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PieChartView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChartViewModel Data { get; private set; }

        public void Initialize(ChartViewModel data)
        {
            Data = data;
            ShowChart();
        }
    }
}
