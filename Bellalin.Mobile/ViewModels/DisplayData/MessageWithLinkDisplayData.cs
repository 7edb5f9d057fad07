using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A message optionally followed by a link (its text and the command it runs).
    /// </summary>
    public class MessageWithLinkDisplayData : BaseDisplayData
    {
        public MessageWithLinkDisplayData(string message, Tuple<string, IAsyncCommand> link = null)
        {
            Message = message;
            Link = link;
        }

        public string Message { get; }

        public Tuple<string, IAsyncCommand> Link { get; }
    }
}
