using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    public interface IPropositionDisplayDataFactory
    {
        /// <summary>
        /// Cards of the propositions offered to the customer, empty when there are none.
        /// </summary>
        IList<CardDisplayData> GetDisplayData();
    }
}
