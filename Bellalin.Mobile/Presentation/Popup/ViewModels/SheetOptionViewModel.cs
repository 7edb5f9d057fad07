using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Popup.ViewModels
{
    public class SheetOptionViewModel
    {
        public SheetOptionType OptionType { get; set; }

        /// <summary>
        /// The option's text and the command run when it is chosen.
        /// </summary>
        public Tuple<string, IAsyncCommand> OptionAction { get; set; }
    }
}
