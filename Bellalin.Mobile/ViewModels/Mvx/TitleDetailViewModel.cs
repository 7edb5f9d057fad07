using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// One entry of an AdditionalDetailListViewModel. Each link is a piece of the Detail text (the
    /// key) that runs its command when tapped.
    /// </summary>
    public class TitleDetailViewModel
    {
        public string Title { get; set; }

        public string Detail { get; set; }

        public IList<KeyValuePair<string, IAsyncCommand>> LinksWithActions { get; set; } = new List<KeyValuePair<string, IAsyncCommand>>();
    }
}
