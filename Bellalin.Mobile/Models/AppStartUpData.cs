using Bellalin.Mobile.Repositories;

namespace Bellalin.Mobile.Models
{
    /// <summary>
    /// Why the app was last started (e.g. from a deep link) and the link it was started with.
    /// </summary>
    public class AppStartUpData
    {
        public AppStartUpReason AppStartUpReason { get; set; }

        public string AppStartUpUri { get; set; }
    }
}
