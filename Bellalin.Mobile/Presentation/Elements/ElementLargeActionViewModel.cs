using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A tappable card with a title, a description and optional image, helper and additional texts.
    /// </summary>
    public class ElementLargeActionViewModel : ElementViewModel
    {
        private string _title;
        private string _description;
        private string _additionalInfoText;
        private string _helperText;

        public ElementLargeActionViewModel(string title,
            string description,
            ImageData image = null,
            IAsyncCommand command = null,
            ElementMargins? margins = null,
            string additionalInfoText = null,
            ElementLargeActionStyle style = ElementLargeActionStyle.Default,
            string helperText = null)
            : base(margins)
        {
            _title = title;
            _description = description;
            Image = image;
            Command = command;
            _additionalInfoText = additionalInfoText;
            Style = style;
            _helperText = helperText;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public ImageData Image { get; }

        public IAsyncCommand Command { get; }

        public string AdditionalInfoText
        {
            get => _additionalInfoText;
            set => SetProperty(ref _additionalInfoText, value);
        }

        public string HelperText
        {
            get => _helperText;
            set => SetProperty(ref _helperText, value);
        }

        public ElementLargeActionStyle Style { get; }
    }
}
