using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// A pension whose funds the customer chose goes on to its choose-your-own allocation; any
    /// other, to its managed fund (as the payment session holds the pension's funds).
    /// </summary>
    public class SinglePaymentDetailNavigationBehavior : ISinglePaymentDetailNavigationBehavior
    {
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;

        public SinglePaymentDetailNavigationBehavior(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
        {
            _sessionRepository = sessionRepository;
        }

        public FundAllocationNavigationDestination GetFundAllocationNavigationDestination() =>
            _sessionRepository.Get<SinglePaymentSession>()?.InvestmentApproach == InvestmentApproach.ChooseYourOwn
                ? FundAllocationNavigationDestination.ChooseYourOwn
                : FundAllocationNavigationDestination.Managed;
    }
}
