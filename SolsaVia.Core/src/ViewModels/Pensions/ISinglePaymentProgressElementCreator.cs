/*
 * Creates the progress indicator element for a given step of the single payment flow.
 */
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public interface ISinglePaymentProgressElementCreator
    {
        ElementProgressIndicatorViewModel CreateProgressIndicatorViewModel(int currentStep);
    }
}
