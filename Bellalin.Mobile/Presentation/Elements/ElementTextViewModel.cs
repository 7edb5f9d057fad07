using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A block of text; the parts listed in BoldText are shown bold inside Text.
    /// </summary>
    public class ElementTextViewModel : ElementViewModel
    {
        private string _text;
        private ElementTextStyle _style;

        public ElementTextViewModel(string text,
            ElementTextStyle style = ElementTextStyle.Default,
            ElementMargins? margins = null,
            IList<string> boldText = null,
            Alignment alignment = Alignment.Start)
            : base(margins)
        {
            _text = text;
            _style = style;
            BoldText = boldText ?? new List<string>();
            Alignment = alignment;
        }

        public ElementTextViewModel(string text, ElementTextStyle textStyle)
            : this(text, textStyle, null, null, Alignment.Start)
        {
        }

        public ElementTextViewModel(string text, ElementTextStyle style, IList<string> boldText)
            : this(text, style, null, boldText, Alignment.Start)
        {
        }

        public ElementTextViewModel(string text, ElementTextStyle style, Alignment alignment)
            : this(text, style, null, null, alignment)
        {
        }

        public ElementTextViewModel(string text, ElementTextStyle style, ElementMargins? margins, Alignment alignment)
            : this(text, style, margins, null, alignment)
        {
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public ElementTextStyle Style
        {
            get => _style;
            set => SetProperty(ref _style, value);
        }

        public IList<string> BoldText { get; }

        public Alignment Alignment { get; }
    }
}
