using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Popup.ViewModels
{
    /// <summary>
    /// A dialog whose body is a list of elements instead of a single message.
    /// </summary>
    public class ElementBasedAlertViewModel
    {
        public IList<ElementViewModel> ElementViewModels { get; set; } = new List<ElementViewModel>();

        public Tuple<string, IAsyncCommand> PositiveAction { get; set; }

        public Tuple<string, IAsyncCommand> NegativeAction { get; set; }

        public Tuple<string, IAsyncCommand> NeutralAction { get; set; }
    }
}
