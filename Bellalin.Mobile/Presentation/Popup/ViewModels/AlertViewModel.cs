using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.Presentation.Popup.ViewModels
{
    /// <summary>
    /// A dialog with up to three buttons; each action is the button text and the command run when
    /// it is tapped (a null command only closes the dialog).
    /// </summary>
    public class AlertViewModel
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public Tuple<string, IAsyncCommand> PositiveAction { get; set; }

        public Tuple<string, IAsyncCommand> NegativeAction { get; set; }

        public Tuple<string, IAsyncCommand> NeutralAction { get; set; }
    }
}
