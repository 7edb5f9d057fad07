using Bellalin.Mobile.ViewModels.Support.Products.Details.Status;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Header
{
    /// <summary>
    /// Top of a detail screen: title, product image and an optional status (image, text and
    /// severity).
    /// </summary>
    public class DetailsHeaderViewModel
    {
        public string Title { get; set; }

        public string ImageName { get; set; }

        public string StatusImage { get; set; }

        public string StatusText { get; set; }

        public StatusSeverity StatusSeverity { get; set; }
    }
}
