using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    /// <summary>
    /// Information part of a detail screen: sections in order, then an optional contact-us block and
    /// an optional footer of buttons.
    /// </summary>
    public class DetailsInformationViewModel
    {
        public IList<DetailsInformationSectionViewModel> Sections { get; set; } = new List<DetailsInformationSectionViewModel>();

        public DetailsInformationContactUsViewModel ContactUsViewModel { get; set; }

        public DetailsInformationCallToActionFooterViewModel Footer { get; set; }
    }
}
