/*
 * Builds a sub-account's details command; isWorkplace is passed along with the sub-account to say
 * which kind it is.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.PlatformAccount;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IPlatformSubAccountDisplayDataCommandCreator
    {
        IAsyncCommand CreateDetailsCommand(SubAccount subAccount, bool isWorkplace);
    }
}
