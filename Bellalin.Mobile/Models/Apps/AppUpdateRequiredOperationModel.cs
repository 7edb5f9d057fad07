/*
 * Holds the command that the update-required screen runs when the user chooses to update now.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Models.Apps
{
    public class AppUpdateRequiredOperationModel
    {
        public IAsyncCommand UpdateNowCommand { get; set; }
    }
}
