/*
 * Contract for the skip and onward button texts a carousel shows.
 */
namespace Bellalin.Mobile.ViewModels.Resources.Carousel
{
    public interface ICarouselResources
    {
        string SkipButtonText { get; }

        string OnwardButtonText { get; }
    }
}
