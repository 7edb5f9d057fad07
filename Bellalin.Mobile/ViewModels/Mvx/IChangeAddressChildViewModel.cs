using System;
using System.Collections.Generic;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.ViewModels.Profile;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The platform part of the change address screen: the postcode search. It calls back with the
    /// addresses found, or when the user cannot find theirs.
    /// </summary>
    public interface IChangeAddressChildViewModel
    {
        event EventHandler<ChangeAddressUserEventType> UserEvent;

        void SetUp(Action<IList<Address>> onAddressesRetrieved, Action onCantFindAddress);
    }
}
