namespace Bellalin.Mobile.Presentation.Carousel
{
    /// <summary>
    /// A featured product offer as its card shows it: image, headline, summary and an action (its
    /// text, the URL it opens and its tag).
    /// </summary>
    public interface IProductOffer
    {
        string ImageUrl { get; }

        string Headline { get; }

        string Summary { get; }

        string ActionUrl { get; }

        string ActionText { get; }

        string ActionTag { get; }
    }
}
