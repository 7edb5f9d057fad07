/*
 * Shows a score as text, a small marker view only while the view model flags an incomplete
 * journey, and the score status as the content description.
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
    public class ElementRoundelView : ElementView<ElementRoundelViewModel>
    {
        public ElementRoundelView(Context context) : base(context)
        {
        }

        public ElementRoundelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementRoundelView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _score;
        private View _pip;

        protected override void BuildChildren()
        {
            _score = AddTextView();
            _pip = new View(Context);
            AddView(_pip);
        }

        protected override void Refresh()
        {
            _score.Text = ViewModel.Score.ToString();
            // Gone rather than Invisible, so the hidden marker takes no space.
            _pip.Visibility = ViewModel.ShowIncompleteJourneyPip ? ViewStates.Visible : ViewStates.Gone;
            // Accessibility services read the content description, so the status is announced with
            // the view.
            ContentDescription = ViewModel.ScoreStatus.ToString();
        }
    }
}
