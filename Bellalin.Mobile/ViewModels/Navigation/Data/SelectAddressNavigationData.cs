using System.Collections.Generic;
using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// The addresses found for a postcode, to choose from.
    /// </summary>
    public class SelectAddressNavigationData
    {
        public IList<Address> Addresses { get; set; }
    }
}
