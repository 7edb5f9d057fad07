using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    /// <summary>
    /// Stored record of the propositions currently offered to the customer.
    /// </summary>
    public class OfferedPropositions
    {
        public IList<Proposition> Propositions { get; set; } = new List<Proposition>();
    }
}
