/*
 * Turns one platform account into the card shown for it.
 */
using Bellalin.Mobile.Models.PlatformAccount;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IPlatformAccountDisplayDataMapper
    {
        CardDisplayData GetDisplayData(Account account);
    }
}
