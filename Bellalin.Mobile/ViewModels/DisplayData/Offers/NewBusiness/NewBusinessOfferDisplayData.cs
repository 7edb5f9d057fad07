using System.Collections.Generic;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers.NewBusiness
{
    /// <summary>
    /// The catalogue: its tabs, or, when offers are unavailable, an error image and message.
    /// </summary>
    public class NewBusinessOfferDisplayData
    {
        public NewBusinessOfferDisplayData(IList<NewBusinessOfferTabViewModel> tabViewModels, ImageData errorImageData, string errorMessage = null)
        {
            TabViewModels = tabViewModels;
            ErrorImageData = errorImageData;
            ErrorMessage = errorMessage;
        }

        public IList<NewBusinessOfferTabViewModel> TabViewModels { get; }

        public ImageData ErrorImageData { get; }

        public string ErrorMessage { get; }
    }
}
