namespace Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction
{
    /// <summary>
    /// Identifiers UI tests use to find a call-to-action button and its title.
    /// </summary>
    public class DetailsCallToActionItemAccessibilityIdentifiers
    {
        public string ButtonIdentifier { get; set; }

        public string TitleIdentifier { get; set; }
    }
}
