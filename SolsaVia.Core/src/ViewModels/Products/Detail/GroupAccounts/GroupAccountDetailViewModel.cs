/*
 * Drives the detail screen for one grouped account. On initialization it reads the account number
 * from navigation data, loads the customer to find that account, reports the page tag and sets the
 * title. The display rows are rebuilt from the stored account number each time the view becomes
 * visible with an active session. Initialization must therefore run before the first refresh.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Behaviors;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.GroupAccount;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Products.Detail.GroupAccounts
{
    /// <summary>
    /// Detail screen for one grouped investment account. The title and the analytics page tag both
    /// depend on whether the account is a NorravoGroupAccount.
    /// </summary>
    public class GroupAccountDetailViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Replaced as a whole on each refresh and assigned through SetProperty.
        /// </summary>
        private IList<BaseDisplayData> _displayData;
        private string _title;
        /// <summary>
        /// Set once in ViewIsInitializing and reused by every refresh.
        /// </summary>
        private string _accountNumber;

        private readonly IGroupAccountDetailDisplayDataBehavior _groupAccountDetailDisplayDataBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;

        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            private set => SetProperty(ref _displayData, value);
        }

        public string Title
        {
            get => _title;
            private set => SetProperty(ref _title, value);
        }
        
        public GroupAccountDetailViewModel(IAnalyticsTracker analyticsTracker,
                                           IGroupAccountDetailDisplayDataBehavior groupAccountDetailDisplayDataBehavior,
                                           IBasicRepository<Customer> customerRepository) : base (analyticsTracker)
        {
            _groupAccountDetailDisplayDataBehavior = groupAccountDetailDisplayDataBehavior;
            _customerRepository = customerRepository;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _accountNumber = GetNavigationContext<SubscriptionNumberNavigationData>().SubscriptionNumber;
            // Waits synchronously for the repository task, so initialization does not continue
            // until the customer is loaded. If GetGroupAccount returns null, both type tests below
            // are false, so the screen is tagged and titled as an investment portfolio.
            var customer = _customerRepository.Get<Customer>().Result;
            var account = customer.GetGroupAccount(_accountNumber);
            ExecutePageNavigationTag(account);
            InitializeTitle(account);
        }

        /// <summary>
        /// Rebuilds the rows every time the screen becomes visible with an active session, so
        /// returning to it shows current data.
        /// </summary>
        public override void ViewIsVisibleAndSessionActive() => RefreshDisplayData();

        private void RefreshDisplayData() => DisplayData = _groupAccountDetailDisplayDataBehavior.GetDisplayData(_accountNumber);

        private void ExecutePageNavigationTag(GroupAccount account)
        {
            // Any account that is not a NorravoGroupAccount is reported as an investment
            // portfolio page.
            var pageTag = account is NorravoGroupAccount ? GroupAccountDetailTags.NorravoGroupPageTag : GroupAccountDetailTags.InvestmentPortfolioGroupPageTag;
            AnalyticsTracker.ReportAppState(pageTag);
        }
        
        /// <summary>
        /// Uses the same type test as the page tag, so the title and the analytics tag agree. For
        /// example, a NorravoGroupAccount gets the Norravo title and tag, and any other account
        /// gets the investment portfolio pair.
        /// </summary>
        private void InitializeTitle(GroupAccount account) => Title = account is NorravoGroupAccount ? ViewTitleStrings.NorravoProductDetailTitle : ViewTitleStrings.InvestmentPortfolioDetailTitle;
    }
}
