namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// The greeting at the top of the dashboard.
    /// </summary>
    public class HeaderDisplayData : BaseDisplayData
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public HeaderType HeaderType { get; set; }
    }
}
