/*
 * Binds a numeric text field two ways to the view model's Value: typing writes the field text
 * straight into Value, and each refresh writes Value back into the field. Each refresh also sets
 * the title, which doubles as the hint, and the trailing text below.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Text;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// A value the customer edits in place (a fund's share): its title, the number field with its
    /// trailing text, and the detail under it.
    /// </summary>
    public class ElementEditableValueView : ElementView<ElementEditableValueViewModel>
    {
        public ElementEditableValueView(Context context) : base(context)
        {
        }

        public ElementEditableValueView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementEditableValueView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _title;
        private EditText _input;
        private TextView _trailing;
        /// <summary>
        /// True only while Refresh writes into the field, so the TextChanged handler skips those
        /// writes instead of feeding them back into Value.
        /// </summary>
        private bool _refreshing;

        protected override void BuildChildren()
        {
            _title = AddTextView();
            // ClassNumber asks for a numeric keyboard for the field.
            _input = new EditText(Context) { InputType = InputTypes.ClassNumber };
            _input.TextChanged += (sender, e) =>
            {
                if (!_refreshing && ViewModel != null)
                {
                    ViewModel.Value = _input.Text;
                }
            };
            AddView(_input);
            _trailing = AddTextView();
        }

        protected override void Refresh()
        {
            _refreshing = true;
            _title.Text = ViewModel.Title;
            _input.Hint = ViewModel.Title;
            // Comparing first avoids resetting the field, and raising TextChanged, when it already
            // shows the value.
            if (_input.Text != ViewModel.Value)
            {
                _input.Text = ViewModel.Value;
            }
            _refreshing = false;
            _trailing.Text = ViewModel.TrailingText;
            // The trailing line is collapsed when its text is null or empty.
            _trailing.Visibility = string.IsNullOrEmpty(ViewModel.TrailingText) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
