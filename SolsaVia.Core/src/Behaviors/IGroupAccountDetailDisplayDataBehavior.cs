/*
 * Declares building an observable collection of display data for one group account, given its
 * account number.
 */
using System.Collections.ObjectModel;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Behaviors
{
    public interface IGroupAccountDetailDisplayDataBehavior
    {
        ObservableCollection<BaseDisplayData> GetDisplayData(string accountNumber);
    }
}
