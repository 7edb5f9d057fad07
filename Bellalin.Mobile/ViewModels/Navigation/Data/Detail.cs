namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// One in-app detail page of a recommendation: what kind of page it is and the analytics page
    /// tag it reports.
    /// </summary>
    public class Detail
    {
        public DetailType Type { get; set; }

        public string PageTag { get; set; }
    }
}
