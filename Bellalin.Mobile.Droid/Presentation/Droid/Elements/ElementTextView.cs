/*
 * Shows the view model's text in one label, hidden when the text is null or empty so no blank line
 * takes space.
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
    public class ElementTextView : ElementView<ElementTextViewModel>
    {
        public ElementTextView(Context context) : base(context)
        {
        }

        public ElementTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _text;

        /// <summary>
        /// Exposes the inner label so a host can style it; it is null until the children are built.
        /// </summary>
        public TextView TextView => _text;

        protected override void BuildChildren()
        {
            _text = AddTextView();
        }

        protected override void Refresh()
        {
            // Refresh runs only with a view model set, because SetUp hides the view and skips
            // Refresh for null.
            _text.Text = ViewModel.Text;
            _text.Visibility = string.IsNullOrEmpty(ViewModel.Text) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
