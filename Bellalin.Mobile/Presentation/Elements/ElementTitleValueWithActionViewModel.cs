using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A title and a value with an action beside them, for example "Copy".
    /// </summary>
    public class ElementTitleValueWithActionViewModel : ElementViewModel
    {
        public ElementTitleValueWithActionViewModel(string title,
            string value,
            string actionText = null,
            IAsyncCommand actionCommand = null,
            ElementMargins? margins = null)
            : base(margins)
        {
            Title = title;
            Value = value;
            ActionText = actionText;
            ActionCommand = actionCommand;
        }

        public string Title { get; }

        public string Value { get; }

        public string ActionText { get; }

        public IAsyncCommand ActionCommand { get; }
    }
}
