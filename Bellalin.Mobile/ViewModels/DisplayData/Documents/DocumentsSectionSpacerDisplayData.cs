namespace Bellalin.Mobile.ViewModels.DisplayData.Documents
{
    /// <summary>
    /// Empty space between two groups of the documents list.
    /// </summary>
    public class DocumentsSectionSpacerDisplayData : BaseDisplayData
    {
    }
}
