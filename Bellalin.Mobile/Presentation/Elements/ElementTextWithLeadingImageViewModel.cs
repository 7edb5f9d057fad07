namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementTextWithLeadingImageViewModel : ElementViewModel
    {
        public ElementTextWithLeadingImageViewModel(ImageData image,
            string text,
            ElementTextStyle textStyle = ElementTextStyle.Default,
            LeadingImageSize imageSize = LeadingImageSize.Default,
            ElementMargins? margins = null)
            : base(margins)
        {
            Image = image;
            Text = text;
            TextStyle = textStyle;
            ImageSize = imageSize;
        }

        public ImageData Image { get; }

        public string Text { get; }

        public ElementTextStyle TextStyle { get; }

        public LeadingImageSize ImageSize { get; }
    }
}
