/*
 * Assembles the products area as two display sections. A fixed header carries the "your products"
 * title. The products section holds personal, group and Norravo group account cards, the
 * unsupported-products message, and at most one high-priority proposition card. A pension snapshot
 * card is chosen if that toggle is on, MyDrive onboarding is not complete and eligible snapshot
 * policies exist; otherwise a MyDrive card is chosen if that toggle is on and the customer is
 * eligible. The cards are then sorted by tier.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
using Bellalin.Mobile.ViewModels.DisplayData.Section;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.DisplayData.Section
{
    public class ProductSectionFactory : IDisplaySectionFactory
    {
        private readonly IPensionSnapshotBehavior _pensionSnapshotBehavior;
        private readonly IMyDriveOnboardingBehavior _myDriveOnboardingBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IProductDisplayDataFactory _productDisplayDataFactory;
        private readonly IGroupAccountDisplayDataFactory _groupAccountDisplayDataFactory;
        private readonly INorravoGroupAccountDisplayDataFactory _norravoGroupAccountDisplayDataFactory;
        private readonly IDisplayDataMapperFactory _displayDataMapperFactory;
        private readonly AppConfiguration _appConfiguration;

        public ProductSectionFactory(IMyDriveOnboardingBehavior myDriveOnboardingBehavior,
            IPensionSnapshotBehavior pensionSnapshotBehavior, IBasicRepository<Customer> customerRepository,
            IProductDisplayDataFactory productDisplayDataFactory,
            IGroupAccountDisplayDataFactory groupAccountDisplayDataFactory,
            INorravoGroupAccountDisplayDataFactory norravoGroupAccountDisplayDataFactory,
            IDisplayDataMapperFactory displayDataMapperFactory, AppConfiguration appConfiguration)
        {
            _myDriveOnboardingBehavior = myDriveOnboardingBehavior;
            _pensionSnapshotBehavior = pensionSnapshotBehavior;
            _customerRepository = customerRepository;
            _productDisplayDataFactory = productDisplayDataFactory;
            _groupAccountDisplayDataFactory = groupAccountDisplayDataFactory;
            _norravoGroupAccountDisplayDataFactory = norravoGroupAccountDisplayDataFactory;
            _displayDataMapperFactory = displayDataMapperFactory;
            _appConfiguration = appConfiguration;
        }

        public async Task<IList<DisplayDataSection>> CreateSection()
        {
            var productSectionHeaderMapper =
                _displayDataMapperFactory.GetSectionHeaderDisplayDataMapper(DisplayDataSectionType.Products);
            // Both sections use priority tier 850, and the header is returned first in the list.
            var headerSection = new DisplayDataSection(
                DisplayDataSectionType.Fixed,
                new List<BaseDisplayData>
                {
                    productSectionHeaderMapper.GetDisplayData(ProductDisplayDataStrings.YourProducts, null, null)
                },
                new DisplayDataPriority {Tier = 850});

            var productData = new List<BaseDisplayData>();
            // Cards are gathered from each source in this order; the final OrderBy is stable, so
            // cards sharing a tier keep this insertion order.
            productData.AddRange(_productDisplayDataFactory.GetDisplayData());
            productData.AddRange(_groupAccountDisplayDataFactory.GetDisplayData());
            productData.AddRange(_norravoGroupAccountDisplayDataFactory.GetDisplayData());
            productData.Add(_productDisplayDataFactory.GetUnsupportedProductsMessageDisplayData());

            CardDisplayData highPriorityPropositionData = null;
            // The onboarding check is only awaited when the snapshot toggle is on, because &&
            // short-circuits.
            if (_appConfiguration.FeatureToggles.PensionSnapshotEnabled && !await _myDriveOnboardingBehavior.HasUserCompletedOnboarding())
            {
                var successfulSnapshotSyncs = await _pensionSnapshotBehavior.GetSnapshotEligiblePolicies();
                // A null result or an empty eligible-policy list leaves the proposition null, so
                // the MyDrive fallback can run.
                if (successfulSnapshotSyncs != null && successfulSnapshotSyncs.PoliciesEligibleForSnapshot.IsNotNullOrEmpty())
                {
                    var snapshotMapper =
                        _displayDataMapperFactory
                            .GetHighPriorityPropositionDisplayDataMapper(HighPriorityDisplayDataType.Snapshot);
                    highPriorityPropositionData = await snapshotMapper.GetDisplayData();
                }
            }

            // MyDrive is considered whenever no snapshot card was produced, including when the
            // snapshot mapper itself returned null.
            if (highPriorityPropositionData == null && _appConfiguration.FeatureToggles.MyDriveEnabled)
            {
                // The customer is loaded only on this path, so the repository is not hit when a
                // snapshot card exists or the MyDrive toggle is off.
                var customer = await _customerRepository.Get<Customer>();
                if (customer.IsEligibleForMyDrive())
                {
                    var myDriveMapper =
                        _displayDataMapperFactory.GetHighPriorityPropositionDisplayDataMapper(HighPriorityDisplayDataType.MyDrive);
                    highPriorityPropositionData = await myDriveMapper.GetDisplayData();
                }
            }

            if (highPriorityPropositionData != null)
            {
                productData.Add(highPriorityPropositionData);
            }

            // Sorting by Tier places the proposition card among the product cards by its own tier
            // rather than at the end, where it was added.
            var productSection = new DisplayDataSection(DisplayDataSectionType.Products,
                productData.OrderBy(p => p.Tier).ToList(),
                new DisplayDataPriority {Tier = 850});

            return new List<DisplayDataSection>()
            {
                headerSection,
                productSection
            };
        }
    }
}
