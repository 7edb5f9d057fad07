using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Details.ViewModels
{
    /// <summary>
    /// A detail row that acts when tapped, for example a phone number shown as a link. Its command
    /// receives the element's DataContext.
    /// </summary>
    public class ElementDetailsActionViewModel : ElementViewModel
    {
        public ElementDetailsActionViewModel(IAsyncCommand<string> command,
            string text,
            string detailText = null,
            ElementTextStyle textStyle = ElementTextStyle.Default,
            DetailsActionStyleType actionStyleType = DetailsActionStyleType.Default,
            ElementMargins? margins = null)
            : base(margins)
        {
            Command = command;
            Text = text;
            DetailText = detailText;
            TextStyle = textStyle;
            ActionStyleType = actionStyleType;
        }

        public IAsyncCommand<string> Command { get; }

        public string Text { get; }

        public string DetailText { get; }

        public ElementTextStyle TextStyle { get; }

        public DetailsActionStyleType ActionStyleType { get; }
    }
}
