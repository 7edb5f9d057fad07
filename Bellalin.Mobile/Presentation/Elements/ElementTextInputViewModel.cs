using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A single-line text field; every change of Text is passed to the callback with the element's
    /// DataContext.
    /// </summary>
    public class ElementTextInputViewModel : ElementViewModel
    {
        private readonly Action<string, string> _onTextUpdated;
        private string _text;
        private string _errorText;

        public ElementTextInputViewModel(string title, string text = null, string placeholder = null, Action<string, string> onTextUpdated = null, ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            _text = text;
            Placeholder = placeholder;
            _onTextUpdated = onTextUpdated;
        }

        public string Title { get; }

        public string Placeholder { get; }

        public string Text
        {
            get => _text;
            set
            {
                if (SetProperty(ref _text, value))
                {
                    _onTextUpdated?.Invoke(DataContext, value);
                }
            }
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }
    }
}
