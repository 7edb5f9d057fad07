namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A line between items; with ShowLeftBorder it is indented to the content's left edge instead of
    /// running the full width.
    /// </summary>
    public class DividerDisplayData : BaseDisplayData
    {
        public DividerDisplayData(bool showLeftBorder = false)
        {
            ShowLeftBorder = showLeftBorder;
        }

        public bool ShowLeftBorder { get; }
    }
}
