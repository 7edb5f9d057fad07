/*
 * Platform part of address selection: SetUp supplies the addresses, a selection callback and a
 * can't-find callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    public interface ISelectAddressChildViewModel
    {
        void SetUp(IList<Address> addresses, Func<Address, Task> onAddressSelected, Action onCantFindAddress);
    }
}
