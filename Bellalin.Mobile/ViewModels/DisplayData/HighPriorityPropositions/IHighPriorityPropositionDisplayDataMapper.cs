using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions
{
    public interface IHighPriorityPropositionDisplayDataMapper
    {
        /// <summary>
        /// The promoted card, or null when it cannot be offered now.
        /// </summary>
        Task<CardDisplayData> GetDisplayData();
    }
}
