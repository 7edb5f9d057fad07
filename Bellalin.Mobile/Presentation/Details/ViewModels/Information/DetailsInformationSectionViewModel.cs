using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    public class DetailsInformationSectionViewModel
    {
        public DetailsInformationSectionType SectionType { get; set; }

        public DetailsInformationSectionHeaderViewModel Header { get; set; }

        public IList<DetailsInformationItemViewModel> InformationItems { get; set; } = new List<DetailsInformationItemViewModel>();

        /// <summary>
        /// Run when the section as a whole is tapped; null for sections that are not tappable.
        /// </summary>
        public IAsyncCommand SectionClickedCommand { get; set; }
    }
}
