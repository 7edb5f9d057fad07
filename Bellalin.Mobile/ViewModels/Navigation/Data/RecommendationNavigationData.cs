namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Opens an offer screen for the recommendation with this creative id.
    /// </summary>
    public class RecommendationNavigationData
    {
        public string CreativeId { get; set; }
    }
}
