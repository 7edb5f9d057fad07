/*
 * Shows one online motor policy as a header plus two tabs, a details tab and a manage tab, each
 * resolved by name through the lazy resolver. The header is rebuilt on every read of its property.
 * It looks up the customer's product that matches the policy number from the navigation context
 * and passes it to the mapper. Each time the view appears, that same navigation context is handed
 * to every tab, which is how the tabs learn which policy to show.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using MvvmCross.ViewModels;
using SolsaVia.Core.Mappers;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline
{
    public class BellalinOnlineMotorDetailViewModel : BaseSolsaViaViewModel
    {
        private readonly IBellalinOnlineHeaderDisplayDataMapper _bellalinOnlineHeaderDisplayDataMapper;
        private readonly IBasicRepository<Customer> _customerRepository;

        public BellalinOnlineMotorDetailViewModel(
            IAnalyticsTracker analyticsTracker, 
            IBasicRepository<Customer> customerRepository, 
            IBellalinOnlineHeaderDisplayDataMapper bellalinOnlineHeaderDisplayDataMapper, 
            ILazyResolver<IBellalinOnlineMotorTab> lazyResolver) : base(analyticsTracker)
        {
            _bellalinOnlineHeaderDisplayDataMapper = bellalinOnlineHeaderDisplayDataMapper;
            _customerRepository = customerRepository;
            // Tab order here is the display order: details first, manage second. The as cast gives
            // null, rather than throwing, when the resolved object is not an IMvxViewModel.
            Tabs = new List<ElementTabViewModel>
            {
                new ElementTabViewModel(
                    StringResources.BellalinOnlineMotorDetailStrings.DetailTabTitle,
                    lazyResolver.Resolve("BellalinOnlineMotorDetailTabViewModel") as IMvxViewModel,
                    GetType()),
                new ElementTabViewModel(
                    StringResources.BellalinOnlineMotorDetailStrings.ManageTabDetail,
                    lazyResolver.Resolve("BellalinOnlineMotorManageTabViewModel") as IMvxViewModel,
                    GetType())
            };
        }

        public IList<ElementTabViewModel> Tabs { get; }

        public BellalinOnlineMotorHeaderDisplayData BellalinOnlineMotorHeaderDisplayData => GetHeaderDisplayData();

        private BellalinOnlineMotorHeaderDisplayData GetHeaderDisplayData()
        {
            string policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;

            // Blocks the calling thread until the repository returns, because a property getter
            // cannot be async; this happens on every read of the header property.
            Customer customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();

            // Single throws if no product, or more than one product, of this type has the policy
            // number; if Products is null the chain yields null and null reaches the mapper.
            BellalinOnlineMotorProduct productData = customer.Products?
                .OfType<BellalinOnlineMotorProduct>()
                .Single(p => p.PolicyNumber == policyNumber);

            return _bellalinOnlineHeaderDisplayDataMapper.GetDisplayData(productData);
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            PolicyNumberNavigationData navigationContext = GetNavigationContext<PolicyNumberNavigationData>();
            // Pushes the navigation data into each tab every time the view appears, so cards are
            // rebuilt on return to the screen. The returned tasks are not awaited, and a tab view
            // model that is not an IBellalinOnlineMotorTab would throw here.
            Tabs.ToList().ForEach(x => (x.ViewModel as IBellalinOnlineMotorTab).SetPolicyNumberNavigationContext(navigationContext));
        }
    }
}
