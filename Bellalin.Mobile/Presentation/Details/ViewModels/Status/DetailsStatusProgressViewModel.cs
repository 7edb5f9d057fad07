namespace Bellalin.Mobile.Presentation.Details.ViewModels.Status
{
    /// <summary>
    /// A titled progress bar between two labels; Progress is a fraction from 0 to 1.
    /// </summary>
    public class DetailsStatusProgressViewModel
    {
        public string Title { get; set; }

        public string StartLabel { get; set; }

        public string EndLabel { get; set; }

        public float Progress { get; set; }
    }
}
