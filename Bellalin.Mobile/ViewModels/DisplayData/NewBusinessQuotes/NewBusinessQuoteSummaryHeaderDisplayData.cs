using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes
{
    /// <summary>
    /// Top of a saved quote summary: product icon, heading, premium with its frequency and the buy
    /// action (text and command).
    /// </summary>
    public class NewBusinessQuoteSummaryHeaderDisplayData : BaseDisplayData
    {
        public NewBusinessQuoteSummaryHeaderDisplayData(string iconName, string header, string frequency, string premium, Tuple<string, IAsyncCommand> callToAction)
        {
            IconName = iconName;
            Header = header;
            Frequency = frequency;
            Premium = premium;
            CallToAction = callToAction;
        }

        public string IconName { get; }

        public string Header { get; }

        public string Frequency { get; }

        public string Premium { get; }

        public Tuple<string, IAsyncCommand> CallToAction { get; }
    }
}
