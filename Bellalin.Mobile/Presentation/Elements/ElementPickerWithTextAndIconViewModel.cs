using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A field that shows the chosen option (or a placeholder) with an icon; tapping it runs
    /// PickCommand, which offers the options and sets SelectedText.
    /// </summary>
    public class ElementPickerWithTextAndIconViewModel : ElementViewModel
    {
        private string _selectedText;

        public ElementPickerWithTextAndIconViewModel(string title,
            string placeholder,
            IAsyncCommand pickCommand,
            ImageData icon = null,
            string selectedText = null,
            ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            Placeholder = placeholder;
            PickCommand = pickCommand;
            Icon = icon;
            _selectedText = selectedText;
        }

        public string Title { get; }

        public string Placeholder { get; }

        public IAsyncCommand PickCommand { get; }

        public ImageData Icon { get; }

        public string SelectedText
        {
            get => _selectedText;
            set => SetProperty(ref _selectedText, value);
        }
    }
}
