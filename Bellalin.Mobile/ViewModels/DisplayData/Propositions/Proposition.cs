namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    /// <summary>
    /// A proposition offered to the customer, as stored by the proposition sync.
    /// </summary>
    public class Proposition
    {
        public PropositionType Type { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
