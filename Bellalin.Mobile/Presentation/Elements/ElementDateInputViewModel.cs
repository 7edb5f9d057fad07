using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A date field limited to MinValue..MaxValue. When the text changes, onTextUpdated receives the
    /// element's DataContext and the new text.
    /// </summary>
    public class ElementDateInputViewModel : ElementViewModel
    {
        private readonly Action<string, string> _onTextUpdated;
        private DateTime? _value;
        private string _errorText;

        public ElementDateInputViewModel(DateTime? initialValue = null,
            string placeholder = null,
            Action<string, string> onTextUpdated = null,
            ElementMargins? externalMargins = null,
            DateTime? minValue = null,
            DateTime? maxValue = null)
            : base(externalMargins)
        {
            _value = initialValue;
            Placeholder = placeholder;
            _onTextUpdated = onTextUpdated;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public string Placeholder { get; }

        public DateTime? MinValue { get; }

        public DateTime? MaxValue { get; }

        public DateTime? Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        /// <summary>
        /// Called by the view with the text the user entered or picked.
        /// </summary>
        public void UpdateText(string text)
        {
            _onTextUpdated?.Invoke(DataContext, text);
        }
    }
}
