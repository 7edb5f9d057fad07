namespace Bellalin.Mobile.Presentation.Elements
{
    public class ElementImageViewModel : ElementViewModel
    {
        public ElementImageViewModel(ImageData image, ElementMargins? margins = null)
            : base(margins)
        {
            Image = image;
        }

        public ImageData Image { get; }
    }
}
