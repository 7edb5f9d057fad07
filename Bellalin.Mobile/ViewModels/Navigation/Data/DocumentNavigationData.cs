namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Opens the documents of one policy; pension journeys show pension documents.
    /// </summary>
    public class DocumentNavigationData
    {
        public string SecurePolicyNumber { get; set; }

        public bool IsPensionJourney { get; set; }
    }
}
