/*
 * Shows an ElementDetailsActionViewModel as a tappable row. BuildChildren adds a label and a
 * detail text view, Refresh fills them, and taps pass the view model's command to Run.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Details.ViewModels;

namespace Bellalin.Mobile.Presentation.Droid.Elements.Details
{
    /// <summary>
    /// A tappable row with a label and an optional detail line; a tap runs the command with the
    /// element's DataContext.
    /// </summary>
    public class ElementDetailsActionView : ElementView<ElementDetailsActionViewModel>
    {
        private TextView _text;
        private TextView _detail;

        public ElementDetailsActionView(Context context) : base(context)
        {
        }

        public ElementDetailsActionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementDetailsActionView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void BuildChildren()
        {
            _text = AddTextView();
            _detail = AddTextView();
            // Both the row and the label run the command. The null-conditional passes null instead
            // of throwing when no view model is set yet.
            Click += (sender, e) => Run(ViewModel?.Command);
            _text.Click += (sender, e) => Run(ViewModel?.Command);
        }

        protected override void Refresh()
        {
            _text.Text = ViewModel.Text;
            _detail.Text = ViewModel.DetailText;
            // A null or empty detail hides the second line, so the row shrinks to the label alone.
            _detail.Visibility = string.IsNullOrEmpty(ViewModel.DetailText) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
