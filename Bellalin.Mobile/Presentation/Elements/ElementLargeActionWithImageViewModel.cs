using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementLargeActionWithImageViewModel : ElementViewModel
    {
        public ElementLargeActionWithImageViewModel(string title,
            string description,
            ImageData image,
            IAsyncCommand command,
            ElementLargeActionWithImageStyle style,
            ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            Description = description;
            Image = image;
            Command = command;
            Style = style;
        }

        public string Title { get; }

        public string Description { get; }

        public ImageData Image { get; }

        public IAsyncCommand Command { get; }

        public ElementLargeActionWithImageStyle Style { get; }
    }
}
