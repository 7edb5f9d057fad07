using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    public interface INorravoGroupAccountDisplayDataFactory
    {
        IList<CardDisplayData> GetDisplayData();

        /// <summary>
        /// The card of the Norravo account whose number is tag, or null.
        /// </summary>
        CardDisplayData GetDisplayData(string tag);
    }
}
