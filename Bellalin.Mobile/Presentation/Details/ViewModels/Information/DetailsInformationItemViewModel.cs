using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    /// <summary>
    /// One row of an information section. ItemType decides the layout; TitleTwo and ValueTwo are the
    /// second line or the link text of the layouts that have one.
    /// </summary>
    public class DetailsInformationItemViewModel
    {
        public DetailsInformationItemType ItemType { get; set; }

        public string Title { get; set; }

        public string Value { get; set; }

        public string TitleTwo { get; set; }

        public string ValueTwo { get; set; }

        public DetailsInformationItemAccessibilityIdentifiers AccessibilityIdentifiers { get; set; }

        public IAsyncCommand SectionClickedCommand { get; set; }

        public IAsyncCommand LinkClickedCommand { get; set; }
    }
}
