namespace Bellalin.Mobile.Services.AbTesting.Models
{
    /// <summary>
    /// The A/B test group the server put the user in for one location.
    /// </summary>
    public class AbTestingData
    {
        public string Group { get; set; }
    }
}
