/*
 * Platform part of the failed-update screen; SetUp supplies its back-to-profile action.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    public interface IUpdateAddressFailureChildViewModel
    {
        void SetUp(Func<Task> onBackToProfile);
    }
}
