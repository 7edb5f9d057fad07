using System.Collections.Generic;
using System.Linq;

namespace Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction
{
    /// <summary>
    /// The call-to-action bar; Initialize fills it with the buttons in the order given.
    /// </summary>
    public class DetailsCallToActionViewModel
    {
        public IList<BaseDetailsCallToActionItemViewModel> CallToActionItems { get; private set; } = new List<BaseDetailsCallToActionItemViewModel>();

        public void Initialize(IList<BaseDetailsCallToActionItemViewModel> callToActionItems)
        {
            CallToActionItems = callToActionItems?.Where(item => item != null).ToList()
                ?? new List<BaseDetailsCallToActionItemViewModel>();
        }
    }
}
