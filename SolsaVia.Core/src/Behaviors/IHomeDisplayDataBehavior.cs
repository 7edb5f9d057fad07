/*
 * Declares home screen display data: cards for a product or group account selected by tag, offer
 * sections fetched asynchronously, and one proposition section.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Behaviors
{
    public interface IHomeDisplayDataBehavior
    {
        CardDisplayData GetProductDisplayData(string tag);

        CardDisplayData GetGroupAccountDisplayData(string tag);

        CardDisplayData GetNorravoGroupAccountDisplayData(string tag);

        Task<IList<DisplayDataSection>> GetOfferSectionDisplayData();

        DisplayDataSection GetPropositionSectionDisplayData();
    }
}
