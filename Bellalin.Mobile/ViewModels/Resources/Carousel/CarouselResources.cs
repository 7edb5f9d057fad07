namespace Bellalin.Mobile.ViewModels.Resources.Carousel
{
    /// <summary>
    /// The framework's texts for ICarouselResources, from the CarouselResourcesStrings string table.
    /// </summary>
    public class CarouselResources : ICarouselResources
    {
        public string SkipButtonText => CarouselResourcesStrings.SkipButtonText;

        public string OnwardButtonText => CarouselResourcesStrings.OnwardButtonText;
    }
}
