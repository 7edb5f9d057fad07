using System;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The platform part of the "can't find your address" screen: shows the support numbers and
    /// reports the taps.
    /// </summary>
    public interface ICantFindAddressChildViewModel
    {
        event EventHandler<CantFindAddressUserEventType> UserEvent;

        void SetUp();
    }
}
