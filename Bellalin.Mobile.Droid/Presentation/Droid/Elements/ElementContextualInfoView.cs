/*
 * Shows an optional title above a body text, both taken from the view model on each refresh.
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
    public class ElementContextualInfoView : ElementView<ElementContextualInfoViewModel>
    {
        public ElementContextualInfoView(Context context) : base(context)
        {
        }

        public ElementContextualInfoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementContextualInfoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _title;
        private TextView _text;

        protected override void BuildChildren()
        {
            _title = AddTextView();
            _text = AddTextView();
        }

        protected override void Refresh()
        {
            _title.Text = ViewModel.Title;
            // The title is collapsed when null or empty, so no blank line takes space; the body
            // text line stays in place whatever its content.
            _title.Visibility = string.IsNullOrEmpty(ViewModel.Title) ? ViewStates.Gone : ViewStates.Visible;
            _text.Text = ViewModel.Text;
        }
    }
}
