namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A title and a value on one row, the value given priority for space. ValueText and its style
    /// can change while shown.
    /// </summary>
    public class ElementPrioritizedTitleValueViewModel : ElementViewModel
    {
        private string _valueText;
        private ElementTextStyle _valueTextStyle;

        public ElementPrioritizedTitleValueViewModel(string titleText,
            string valueText,
            string detailText = null,
            ElementMargins? margins = null,
            ElementTextStyle titleTextStyle = ElementTextStyle.Default,
            ElementTextStyle valueTextStyle = ElementTextStyle.Default)
            : base(margins)
        {
            TitleText = titleText;
            _valueText = valueText;
            DetailText = detailText;
            TitleTextStyle = titleTextStyle;
            _valueTextStyle = valueTextStyle;
        }

        public string TitleText { get; }

        public string DetailText { get; }

        public ElementTextStyle TitleTextStyle { get; }

        public string ValueText
        {
            get => _valueText;
            set => SetProperty(ref _valueText, value);
        }

        public ElementTextStyle ValueTextStyle
        {
            get => _valueTextStyle;
            set => SetProperty(ref _valueTextStyle, value);
        }
    }
}
