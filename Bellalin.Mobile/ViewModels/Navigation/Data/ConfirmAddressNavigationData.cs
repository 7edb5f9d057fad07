/*
 * Carries the current and the replacement address to the confirm address screen.
 */
using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class ConfirmAddressNavigationData
    {
        public Address OldAddress { get; set; }

        public Address NewAddress { get; set; }
    }
}
