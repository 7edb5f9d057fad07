/*
 * Carries the command a guidance-call element runs, taking a string argument.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public class BookGuidanceCallOperationModel
    {
        public IAsyncCommand<string> BookCallAction { get; set; }
    }
}
