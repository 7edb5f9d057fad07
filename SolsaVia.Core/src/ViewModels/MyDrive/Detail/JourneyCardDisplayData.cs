/*
 * Holds one journey card's ready-to-show values: the preformatted date, distance and duration
 * text, the score roundel, and the command run when the card is tapped. All of them are set once
 * in the constructor and are read-only afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public sealed class JourneyCardDisplayData
    {
        public JourneyCardDisplayData(string date, string distance, string duration, ElementRoundelViewModel scoreRoundel, IAsyncCommand journeyTappedCommand)
        {
            Date = date;
            Distance = distance;
            Duration = duration;
            ScoreRoundel = scoreRoundel;
            JourneyTappedCommand = journeyTappedCommand;
        }

        public string Date { get; }
        public string Distance { get; }
        public string Duration { get; }
        public ElementRoundelViewModel ScoreRoundel { get; }
        public IAsyncCommand JourneyTappedCommand { get; }
    }
}
