using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class MfaHelpOperationModel
    {
        // The help text as paragraphs, each with its heading.
        public IList<(string heading, string body)> BodyText { get; set; }

        public (string phoneNumber, IAsyncCommand callCommand) PhoneNumberData { get; set; }
    }
}
