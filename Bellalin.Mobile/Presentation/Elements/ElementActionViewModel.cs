using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A button. Its command receives the element's DataContext when tapped.
    /// </summary>
    public class ElementActionViewModel : ElementViewModel
    {
        private string _text;
        private bool _enabled = true;

        public ElementActionViewModel(IAsyncCommand<string> command,
            CallToActionStyleType actionStyleType = CallToActionStyleType.Primary,
            string text = null,
            ElementTextStyle textStyle = ElementTextStyle.Default,
            ElementMargins? margins = null,
            ElementTextStyle elementTextStyle = ElementTextStyle.Default)
            : base(margins)
        {
            Command = command;
            ActionStyleType = actionStyleType;
            _text = text;
            // Both names describe the label style; the one that is set wins.
            TextStyle = textStyle != ElementTextStyle.Default ? textStyle : elementTextStyle;
        }

        /// <summary>
        /// The label is titleFormat with title put in its {0}, for example "Call {0}".
        /// </summary>
        public ElementActionViewModel(IAsyncCommand<string> command,
            CallToActionStyleType actionStyleType,
            string title,
            string titleFormat,
            ElementTextStyle titleStyle,
            ElementMargins? margins = null)
            : this(command, actionStyleType, string.IsNullOrEmpty(titleFormat) ? title : string.Format(titleFormat, title), titleStyle, margins)
        {
            Title = title;
        }

        public IAsyncCommand<string> Command { get; }

        public CallToActionStyleType ActionStyleType { get; }

        public ElementTextStyle TextStyle { get; }

        /// <summary>
        /// The unformatted title when the label was built from a title format, else null.
        /// </summary>
        public string Title { get; }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public bool Enabled
        {
            get => _enabled;
            set => SetProperty(ref _enabled, value);
        }
    }
}
