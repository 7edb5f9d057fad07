/*
 * Platform part of the successful-update screen; SetUp supplies its back-to-profile action.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    public interface IUpdateAddressSuccessChildViewModel
    {
        void SetUp(Func<Task> onBackToProfile);
    }
}
