namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    /// <summary>
    /// Identifiers UI tests use to find the title and the value of an information row.
    /// </summary>
    public class DetailsInformationItemAccessibilityIdentifiers
    {
        public string TitleIdentifier { get; set; }

        public string ValueIdentifier { get; set; }
    }
}
