using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    public interface ISinglePaymentDetailNavigationBehavior
    {
        /// <summary>
        /// Where a one-off payment goes after its details: managed funds or choose-your-own.
        /// </summary>
        FundAllocationNavigationDestination GetFundAllocationNavigationDestination();
    }
}
