namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Where an image comes from (ImageSource) and where to find it there: a resource or file name,
    /// or a URL for the remote kinds.
    /// </summary>
    public class ImageData
    {
        public ImageData(ImageSource imageSource, string imageLocation)
        {
            ImageSource = imageSource;
            ImageLocation = imageLocation;
        }

        public ImageSource ImageSource { get; }

        public string ImageLocation { get; }
    }
}
