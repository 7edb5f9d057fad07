using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Mvx.Settings
{
    /// <summary>
    /// A settings row that runs an action when tapped.
    /// </summary>
    public class ActionSettingsItem : BaseSettingsItem
    {
        public Func<Task> ActionToBeExecuted { get; set; }
    }
}
