/*
 * Edits a date as text. Each user edit is passed to the view model's UpdateText, and each refresh
 * writes the view model's value back into the field as dd/MM/yyyy, with the placeholder as hint
 * and any error text shown underneath.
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
    public class ElementDateInputView : ElementView<ElementDateInputViewModel>
    {
        public ElementDateInputView(Context context) : base(context)
        {
        }

        public ElementDateInputView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementDateInputView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private EditText _input;
        private TextView _error;
        /// <summary>
        /// Set during Refresh so the TextChanged handler ignores text written by the code and
        /// doesn't echo it back into the view model.
        /// </summary>
        private bool _refreshing;

        protected override void BuildChildren()
        {
            _input = new EditText(Context);
            _input.TextChanged += (sender, e) =>
            {
                if (!_refreshing && ViewModel != null)
                {
                    ViewModel.UpdateText(_input.Text);
                }
            };
            AddView(_input);
            _error = AddTextView();
        }

        protected override void Refresh()
        {
            _refreshing = true;
            _input.Hint = ViewModel.Placeholder;
            var text = ViewModel.Value?.ToString("dd/MM/yyyy") ?? string.Empty;
            // The field is only rewritten when a value exists and differs from what is displayed,
            // so a null value leaves whatever the user typed in place.
            if (ViewModel.Value != null && _input.Text != text)
            {
                _input.Text = text;
            }
            _refreshing = false;
            _error.Text = ViewModel.ErrorText;
            // The error line is collapsed while ErrorText is null or empty.
            _error.Visibility = string.IsNullOrEmpty(ViewModel.ErrorText) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
