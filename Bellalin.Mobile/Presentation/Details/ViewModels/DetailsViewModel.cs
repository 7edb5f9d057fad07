using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Header;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Details.ViewModels.Status;

namespace Bellalin.Mobile.Presentation.Details.ViewModels
{
    /// <summary>
    /// The parts of a product detail screen, top to bottom: header, call-to-action bar, status and
    /// information. Any part may be null, in which case it is not shown.
    /// </summary>
    public class DetailsViewModel
    {
        public DetailsViewModel(DetailsHeaderViewModel headerViewModel,
            DetailsCallToActionViewModel callToActionViewModel,
            DetailsStatusViewModel statusViewModel,
            DetailsInformationViewModel informationViewModel)
        {
            HeaderViewModel = headerViewModel;
            CallToActionViewModel = callToActionViewModel;
            StatusViewModel = statusViewModel;
            InformationViewModel = informationViewModel;
        }

        public DetailsHeaderViewModel HeaderViewModel { get; }

        public DetailsCallToActionViewModel CallToActionViewModel { get; }

        public DetailsStatusViewModel StatusViewModel { get; }

        public DetailsInformationViewModel InformationViewModel { get; }
    }
}
