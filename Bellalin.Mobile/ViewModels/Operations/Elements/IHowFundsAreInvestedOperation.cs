using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Charts;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public interface IHowFundsAreInvestedOperation : IElementSectionViewModelOperation<HowFundsAreInvestedOperationModel>
    {
        // The chart of the policy's funds, or null when the pension values could not be loaded.
        Task<ChartViewModel> InitializePensionValues(string policyNumber, bool forceRefresh);
    }
}
