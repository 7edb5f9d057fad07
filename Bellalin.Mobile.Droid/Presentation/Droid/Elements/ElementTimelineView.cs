/*
 * Shows a start label, a bar for the view model's progress fraction and an end label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    public class ElementTimelineView : ElementView<ElementTimelineViewModel>
    {
        public ElementTimelineView(Context context) : base(context)
        {
        }

        public ElementTimelineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementTimelineView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _start;
        private ProgressBar _progress;
        private TextView _end;

        protected override void BuildChildren()
        {
            _start = AddTextView();
            // The bar's scale is fixed at 0 to 100, so Refresh turns the fraction into a
            // percentage.
            _progress = new ProgressBar(Context) { Max = 100 };
            AddView(_progress);
            _end = AddTextView();
        }

        protected override void Refresh()
        {
            _start.Text = ViewModel.StartLabel;
            _end.Text = ViewModel.EndLabel;
            // Clamped to 0..1, then rounded to the nearest whole percent: 0.456 gives 46, 1.3
            // gives 100 and -0.2 gives 0.
            _progress.Progress = (int)Math.Round(Math.Clamp(ViewModel.Progress, 0f, 1f) * 100);
        }
    }
}
