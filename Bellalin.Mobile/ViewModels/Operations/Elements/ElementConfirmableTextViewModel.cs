using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    // A line of text shown with a tick beside it, as in a list of things that apply.
    public class ElementConfirmableTextViewModel : ElementViewModel
    {
        public ElementConfirmableTextViewModel(string text, ElementTextStyle textStyle = ElementTextStyle.Default, ElementMargins? margins = null)
            : base(margins)
        {
            Text = text;
            TextStyle = textStyle;
        }

        public string Text { get; }

        public ElementTextStyle TextStyle { get; }
    }
}
