/*
 * Holds the buttons of an information section's footer, in display order.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.Information
{
    public class DetailsInformationCallToActionFooterViewModel
    {
        /// <summary>
        /// Starts empty rather than null; the setter accepts any list, including null.
        /// </summary>
        public IList<DetailsCallToActionFooterItemViewModel> CallToActionList { get; set; } = new List<DetailsCallToActionFooterItemViewModel>();
    }
}
