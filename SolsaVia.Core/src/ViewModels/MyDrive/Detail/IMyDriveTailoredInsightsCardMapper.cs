/*
 * Produces the tailored insights card element asynchronously.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IMyDriveTailoredInsightsCardMapper
    {
        Task<ElementLargeActionViewModel> GetInsightCard();
    }
}
