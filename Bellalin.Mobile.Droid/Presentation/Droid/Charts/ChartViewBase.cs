using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Components.Charts;

namespace Bellalin.Mobile.Presentation.Droid.Charts
{
    /// <summary>
    /// Base of the chart views. The chart library needs the licence key given to ChartComponent;
    /// without one (as in this program) the view shows that the chart is unavailable instead of
    /// drawing it. The data given to Initialize is kept either way.
    /// </summary>
    public abstract class ChartViewBase : FrameLayout
    {
        public const string UnlicensedMessage = "Chart unavailable: unlicensed";

        private TextView _message;

        protected ChartViewBase(Context context) : base(context)
        {
        }

        protected ChartViewBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ChartViewBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static bool IsLicensed => !string.IsNullOrWhiteSpace(ChartComponent.LicenseKey);

        /// <summary>
        /// The message shown in place of the chart (null when the chart is drawn).
        /// </summary>
        public string Message => _message?.Visibility == ViewStates.Visible ? _message.Text : null;

        protected void ShowChart()
        {
            if (!IsLicensed)
            {
                ShowMessage(UnlicensedMessage);
                return;
            }

            if (_message != null)
            {
                _message.Visibility = ViewStates.Gone;
            }

            // No drawing here: the licensed library would draw the data kept by the subclass.
        }

        private void ShowMessage(string message)
        {
            if (_message == null)
            {
                _message = new TextView(Context);
                AddView(_message);
            }

            _message.Text = message;
            _message.Visibility = ViewStates.Visible;
        }
    }
}
