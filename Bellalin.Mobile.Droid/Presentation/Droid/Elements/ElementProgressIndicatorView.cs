/*
 * Shows the title of the current step above a bar whose maximum is the number of step titles and
 * whose position is the current step.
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
    public class ElementProgressIndicatorView : ElementView<ElementProgressIndicatorViewModel>
    {
        public ElementProgressIndicatorView(Context context) : base(context)
        {
        }

        public ElementProgressIndicatorView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementProgressIndicatorView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _step;
        private ProgressBar _progress;

        protected override void BuildChildren()
        {
            _step = AddTextView();
            _progress = new ProgressBar(Context);
            AddView(_progress);
        }

        protected override void Refresh()
        {
            // Null titles count as none, giving a maximum of 0 and no step text.
            var titles = ViewModel.StepTitles ?? new List<string>();
            _progress.Max = titles.Count;
            _progress.Progress = ViewModel.CurrentStep;
            // CurrentStep counts from 1: with titles A, B, C and step 2, Max is 3, Progress is 2
            // and the text is B; step 0 or 4 gives null text.
            var index = ViewModel.CurrentStep - 1;
            _step.Text = index >= 0 && index < titles.Count ? titles[index] : null;
        }
    }
}
