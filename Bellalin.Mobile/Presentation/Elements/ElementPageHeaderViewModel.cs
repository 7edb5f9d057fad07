namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementPageHeaderViewModel : ElementViewModel
    {
        public ElementPageHeaderViewModel(string headerText, string subHeaderText, ElementMargins? margins = null)
            : base(margins)
        {
            HeaderText = headerText;
            SubHeaderText = subHeaderText;
        }

        public string HeaderText { get; }

        public string SubHeaderText { get; }
    }
}
