/*
 * Holds an area chart's view model and asks the base view to show it. Initialize sets Data before
 * ShowChart, so the data is kept even when the base view shows its unlicensed message in place of
 * the chart.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.Presentation.Charts;

namespace Bellalin.Mobile.Presentation.Droid.Charts
{
    /// <summary>
    /// An area chart of values over time (e.g. a pension's monthly fund values).
    /// </summary>
    public class AreaChartView : ChartViewBase
    {
        public AreaChartView(Context context) : base(context)
        {
        }

        public AreaChartView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AreaChartView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public AreaChartViewModel Data { get; private set; }

        public void Initialize(AreaChartViewModel data)
        {
            Data = data;
            ShowChart();
        }
    }
}
