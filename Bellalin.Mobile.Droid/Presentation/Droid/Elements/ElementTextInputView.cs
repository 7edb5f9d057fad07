/*
 * Two-way text field: typing copies the field's text into the view model, and Refresh copies the
 * view model's title, placeholder, text and error back into the widgets, hiding an empty title or
 * error.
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
    public class ElementTextInputView : ElementView<ElementTextInputViewModel>
    {
        public ElementTextInputView(Context context) : base(context)
        {
        }

        public ElementTextInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementTextInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private TextView _title;
        private EditText _input;
        private TextView _error;
        /// <summary>
        /// True while Refresh writes to the field, so the TextChanged that this write raises is not
        /// echoed back into the view model.
        /// </summary>
        private bool _refreshing;

        protected override void BuildChildren()
        {
            _title = AddTextView();
            _input = new EditText(Context);
            _input.TextChanged += (sender, e) =>
            {
                if (!_refreshing && ViewModel != null)
                {
                    ViewModel.Text = _input.Text;
                }
            };
            AddView(_input);
            _error = AddTextView();
        }

        protected override void Refresh()
        {
            _refreshing = true;
            _title.Text = ViewModel.Title;
            _title.Visibility = string.IsNullOrEmpty(ViewModel.Title) ? ViewStates.Gone : ViewStates.Visible;
            _input.Hint = ViewModel.Placeholder;
            // When typing has already put this text in the view model, the field is left alone
            // rather than being set to the same text again.
            if (_input.Text != ViewModel.Text)
            {
                _input.Text = ViewModel.Text;
            }
            // Cleared before the error lines, which do not touch the field.
            _refreshing = false;
            _error.Text = ViewModel.ErrorText;
            _error.Visibility = string.IsNullOrEmpty(ViewModel.ErrorText) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
