using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Carousel
{
    /// <summary>
    /// One page of a carousel: an image with a header and body text.
    /// </summary>
    public class CarouselItem
    {
        public CarouselItem(ImageData imageData, string labelInfoHeader, string labelInfoBody)
        {
            ImageData = imageData;
            LabelInfoHeader = labelInfoHeader;
            LabelInfoBody = labelInfoBody;
        }

        public ImageData ImageData { get; }

        public string LabelInfoHeader { get; }

        public string LabelInfoBody { get; }
    }
}
