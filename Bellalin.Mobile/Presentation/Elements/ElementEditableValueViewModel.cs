/*
 * Editable field element with a fixed title, trailing text and detail text, plus a Value that
 * reports each change through a callback.
 */
using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A title with an editable value; every change of Value is passed to the input callback.
    /// </summary>
    public class ElementEditableValueViewModel : ElementViewModel
    {
        private readonly Action<string> _onInput;
        private string _value;

        public ElementEditableValueViewModel(string title,
            string value,
            Action<string> onInput,
            string trailingText = null,
            string detailText = null,
            ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            // Assigned to the field directly, so the initial value neither raises a property
            // change nor reaches the callback.
            _value = value;
            _onInput = onInput;
            TrailingText = trailingText;
            DetailText = detailText;
        }

        public string Title { get; }

        public string TrailingText { get; }

        public string DetailText { get; }

        public string Value
        {
            get => _value;
            set
            {
                // SetProperty returns true only when the value differs, so setting the same text
                // twice calls onInput once; a null callback is skipped.
                if (SetProperty(ref _value, value))
                {
                    _onInput?.Invoke(value);
                }
            }
        }
    }
}
