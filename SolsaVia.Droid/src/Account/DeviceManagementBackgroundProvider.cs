/*
 * Colours list rows white behind device and action elements and transparent behind every other
 * element, for the device management list's item decorator. Only the current element is consulted;
 * the previous and next elements are ignored.
 */
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Droid.Views.Account
{
    public class DeviceManagementBackgroundProvider : IElementViewBackgroundProvider
    {
        public int GetBackgroundColorResourceForElement(
            ElementViewModel currentViewModel,
            ElementViewModel previousViewModel,
            ElementViewModel nextViewModel = null)
        {
            var backgroundColorResource = 0;

            // The is checks also match subclasses, and a null current element falls through to
            // transparent.
            if (currentViewModel is ElementDeviceViewModel || currentViewModel is ElementActionViewModel)
            {
                backgroundColorResource = Android.Resource.Color.White;
            }
            else
            {
               backgroundColorResource = Android.Resource.Color.Transparent;
            }

            return backgroundColorResource;
        }
    }
}
