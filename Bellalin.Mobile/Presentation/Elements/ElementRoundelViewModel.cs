namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A round score badge coloured by its status; the pip marks a journey that is not complete.
    /// </summary>
    public class ElementRoundelViewModel : ElementViewModel
    {
        public ElementRoundelViewModel(ScoreStatus scoreStatus, int score, bool showIncompleteJourneyPip = false, ElementMargins? margins = null)
            : base(margins)
        {
            ScoreStatus = scoreStatus;
            Score = score;
            ShowIncompleteJourneyPip = showIncompleteJourneyPip;
        }

        public ScoreStatus ScoreStatus { get; }

        public int Score { get; }

        public bool ShowIncompleteJourneyPip { get; }
    }
}
