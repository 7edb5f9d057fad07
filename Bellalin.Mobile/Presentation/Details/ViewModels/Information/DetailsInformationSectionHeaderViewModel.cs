/*
 * Title and header kind of one information section, referenced from
 * DetailsInformationSectionViewModel.Header.
 */
namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    public class DetailsInformationSectionHeaderViewModel
    {
        public string Title { get; set; }

        public DetailsInformationSectionHeaderType HeaderType { get; set; }
    }
}
