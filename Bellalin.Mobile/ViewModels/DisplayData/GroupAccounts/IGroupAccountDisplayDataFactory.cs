using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    public interface IGroupAccountDisplayDataFactory
    {
        IList<CardDisplayData> GetDisplayData();

        /// <summary>
        /// The card of the group account whose number is tag, or null.
        /// </summary>
        CardDisplayData GetDisplayData(string tag);
    }
}
