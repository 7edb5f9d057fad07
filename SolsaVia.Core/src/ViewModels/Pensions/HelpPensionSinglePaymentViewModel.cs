/*
 * Supplies help details for a single-payment pension to a child help view model, acting as that
 * child's IHelpPolicyDetailsProvider. ViewIsInitializing reports the page state, stores the policy
 * number from navigation and subscribes to the child's events. SetUp then loads the customer to
 * decide whether the product is a MyMoney pension, which swaps in a different default phone number
 * and opening hours. Only after that does it hand itself to the child, so the defaults are already
 * adjusted when the child receives this provider. The description command opens an authenticated
 * financial-adviser web journey, and the two phone/website child events become analytics actions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer.Models;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Help;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Support.Products.Cards;
using SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class HelpPensionSinglePaymentViewModel : BaseSolsaViaViewModel, IHelpPolicyDetailsProvider
    {
        private string _policyNumber;
        private bool _isMyMoneyProduct;
        private readonly IWebNavigator _webNavigator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IAnalyticsTracker _analyticsTracker;
        public string Title => null;
        public string SubTitle => PensionStrings.HelpPensionSinglePaymentCallUsTitle;
        public string Description => PensionStrings.HelpPensionGetAdvice;
        public string DescriptionCommandText => PensionStrings.HelpPensionGetAdviceAction;
        /// <summary>
        /// Each read returns a new delegate to CreateDescriptionCommand; nothing runs until the
        /// delegate is invoked.
        /// </summary>
        public Func<Task> DescriptionCommand => CreateDescriptionCommand;
        public IHelpPolicyChildViewModel ChildViewModel { get; }
        /// <summary>
        /// Default contact number for products that are not MyMoney; InitializePensionValues
        /// replaces it for a MyMoney pension. The private setter keeps changes inside this class.
        /// </summary>
        public string DefaultNumber { get; private set; } = PhoneNumberStrings.UnisureSinglePaymentGeneralEnquiries;
        /// <summary>
        /// Three entries, for Monday to Friday, Saturday and Sunday. The MyMoney replacement has
        /// only the Monday to Friday entry.
        /// </summary>
        public IList<BusinessHours> DefaultOpenHours { get; private set; } = new List<BusinessHours>
        {
            new BusinessHours
            {
                Day = CommonStrings.MondayToFriday,
                Time = PensionStrings.HelpPensionSinglePaymentHoursMondayToFridayValue
            },
            new BusinessHours
            {
                Day = CommonStrings.Saturday,
                Time = PensionStrings.HelpPensionHoursSaturdayValue
            },
            new BusinessHours
            {
                Day = CommonStrings.Sunday,
                Time = PensionStrings.HelpPensionHoursSundayValue
            }
        };

        public HelpPensionSinglePaymentViewModel(IAnalyticsTracker analyticsTracker, IWebNavigator webNavigator, IHelpPolicyChildViewModel childViewModel, 
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IBasicRepository<Customer> customerRepository) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _webNavigator = webNavigator;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(PensionTags.HelpPensionSinglePaymentPageTag);

            var policyData = GetNavigationContext<PolicyNumberNavigationData>();
            // Kept for InitializePensionValues and CreateDescriptionCommand, which run later
            // against the same policy.
            _policyNumber = policyData.PolicyNumber;

            ChildViewModel.UserEvent += ChildViewModel_UserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            base.ViewWillBeCleanedUp();
            ChildViewModel.UserEvent -= ChildViewModel_UserEvent;
        }

        public async Task SetUp()
        {
            // The navigation context is read again here because the child needs the secure policy
            // number as well, and only the plain number is stored in a field.
            var policyData = GetNavigationContext<PolicyNumberNavigationData>();
            // Must finish before the child's SetUp, so DefaultNumber and DefaultOpenHours already
            // reflect the product type when the child reads this provider.
            await InitializePensionValues();
            await ChildViewModel.SetUp(policyData.PolicyNumber, policyData.SecurePolicyNumber, this);
        }

        private async Task InitializePensionValues()
        {
            var customer = await _customerRepository.Get<Customer>();
            var product = customer.GetProduct(_policyNumber);
            // The pattern match gives false when the product is null, when it is not a
            // PensionProduct, or when its provider is not "MyMoney". In those cases the initial
            // defaults stay in place.
            _isMyMoneyProduct = product is PensionProduct pensionProduct && pensionProduct.IsPensionWithProvider("MyMoney");
            if (_isMyMoneyProduct)
            {
                DefaultNumber = PhoneNumberStrings.MyMoneySinglePaymentGeneralEnquiries;
                DefaultOpenHours = GetDefaultMyMoneyBusinessHours();
            }
        }

        private static IList<BusinessHours> GetDefaultMyMoneyBusinessHours() => new List<BusinessHours>
        {
            new BusinessHours
            {
                Day = CommonStrings.MondayToFriday,
                Time = PensionStrings.SinglePaymentMyMoneyHelpHoursMondayToFridayValue
            }
        };

        private async Task CreateDescriptionCommand()
        {
            _analyticsTracker.ReportUserAction(PensionTags.HelpPensionSinglePaymentFindMoreAdviceHereTappedActionTag);
            var customer = await _customerRepository.Get<Customer>();
            // Thanks to the as cast and the ?. operator, a missing or non-pension product yields a
            // null secure number, which string.Format renders as empty text in the path.
            var product = customer.GetProduct(_policyNumber) as PensionProduct;
            var relativeUrl = string.Format(PensionPaths.HelpFindAFinancialAdvisorPathFormat, product?.SecurePolicyNumber);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);

            // The adviser page opens only for an authenticated journey that has a URI; otherwise
            // the tap does nothing further after the analytics call.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Authenticated && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        private void ChildViewModel_UserEvent(object sender, HelpPolicyEventArgs helpPolicyEventArgs)
        {
            // Only the call and internet events are reported; other event types fall through with
            // no action.
            switch (helpPolicyEventArgs.Type)
            {
                case HelpPolicyEventType.OnSetNumberCall:
                    AnalyticsTracker.ReportUserAction(PensionTags.HelpPensionSinglePaymentPhoneButtonTappedActionTag);
                    break;
                case HelpPolicyEventType.OnSetNumberInternet:
                    AnalyticsTracker.ReportUserAction(PensionTags.HelpPensionSinglePaymentGoToWebsiteButtonTappedActionTag);
                    break;
            }
        }
    }
}
