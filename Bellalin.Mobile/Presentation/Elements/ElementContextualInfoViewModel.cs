namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A boxed piece of information (title and text) shown beside a form, for example tax relief
    /// notes on a payment screen.
    /// </summary>
    public class ElementContextualInfoViewModel : ElementViewModel
    {
        private string _title;
        private string _text;

        public ElementContextualInfoViewModel(string title, string text, ElementMargins? margins = null)
            : base(margins)
        {
            _title = title;
            _text = text;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
    }
}
