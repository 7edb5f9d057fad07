/*
 * Builds the contact list for the signed-in customer and sends taps on its entries to the right
 * detail screen. When the view initialises, the customer is loaded from the repository. The data
 * converter turns their products and their non-pension-scheme group accounts into titled groups of
 * item names, and a fixed general group is added at the end. A tap passes the item's title to the
 * click command. The command either runs a dedicated navigation action for that title or opens the
 * generic detail screen with a title derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Support.Products;
using Bellalin.Mobile.ViewModels.Support.Products.Converters;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using Newtonsoft.Json;

namespace SolsaVia.Core.ViewModels.Support.ContactUs
{
    /// <summary>
    /// View model for the "Contact Us" screen. Displays miscellaneous contact information to the user, together
    /// with buttons to see information for contacting specific items of the user's account.
    /// </summary>
    public class ContactUsViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Ordered groups for the view: each key is a section title and each value is the list of
        /// item titles shown under it. Stays null until ViewIsInitializing finds a customer.
        /// </summary>
        private IList<KeyValuePair<string, IList<string>>> _contactUsItems;

        /// <summary>
        /// Display titles that the generic detail screen must receive under a different title;
        /// titles not listed here are sent unchanged. For example, tapping the Life item opens the
        /// detail screen with the LifeInsurance title.
        /// </summary>
        private readonly IDictionary<string, string> _contactUsDisplayTitleToNavigationTitle =
            new Dictionary<string, string>
            {
                {ProductStrings.Life, ProductStrings.LifeInsurance}
            };

        /// <summary>
        /// Titles whose taps open a dedicated detail view model instead of the generic one; each
        /// action is called with null navigation data.
        /// </summary>
        private readonly IDictionary<string, Action<IDictionary<string, string>>> _navigationActions;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IContactUsDataConverter _dataConverter;
        private readonly IAnalyticsTracker _analyticsTracker;

        public ContactUsViewModel(IBasicRepository<Customer> customerRepository, IAnalyticsTracker analyticsTracker,
            IContactUsDataConverter dataConverter) : base(analyticsTracker)
        {
            _customerRepository = customerRepository;
            _analyticsTracker = analyticsTracker;
            _dataConverter = dataConverter;

            _navigationActions = new Dictionary<string, Action<IDictionary<string, string>>>
            {
                [SupportStrings.Complaints] = navData => SimpleNavigator.NavigateTo<ContactUsComplaintsViewModel>(navData),
                [ProductStrings.Travel] = navData => SimpleNavigator.NavigateTo<TravelContactUsDetailViewModel>(navData),
                [ProductStrings.CriticalIllness] =
                    navData => SimpleNavigator.NavigateTo<CriticalIllnessContactUsDetailViewModel>(navData),
                [ProductStrings.Breakdown] = navData => SimpleNavigator.NavigateTo<BreakdownContactUsDetailViewModel>(navData),
                [ProductStrings.Response] = navData => SimpleNavigator.NavigateTo<ResponseContactUsDetailViewModel>(navData)
            };
        }

        public string HeaderCopy => SupportStrings.ContactUsHeaderCopy;

        public string GeneralEnquiriesItemText => SupportStrings.GeneralEnquiries;

        public string ComplaintsItemText => SupportStrings.Complaints;

        public IList<KeyValuePair<string, IList<string>>> ContactUsItems
        {
            get { return _contactUsItems; }
        }

        /// <summary>
        /// Maps item titles to icon names, and a new dictionary is built on every read.
        /// ContactUsItemDefaultImageName is offered alongside for titles that have no entry here.
        /// </summary>
        public IDictionary<string, string> ContactUsItemImageNames => new Dictionary<string, string>
        {
            [ProductStrings.Endowment] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.InvestmentBond] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.Isa] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.InvestmentAccount] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.Sipp] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.Annuity] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.EquityRelease] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.Pension] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.IncomeDrawdown] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.PrivateHealth] = ProductIconImageNames.ImageNameHealth,
            [ProductStrings.Breakdown] = ProductIconImageNames.ImageNameBreakDown,
            [ProductStrings.Pet] = ProductIconImageNames.ImageNamePet,
            [ProductStrings.DistinctMotor] = ProductIconImageNames.ImageNameMotor,
            [ProductStrings.DistinctHome] = ProductIconImageNames.ImageNameHome,
            [ProductStrings.Motorcycle] = ProductIconImageNames.ImageNameMotorCycle,
            [ProductStrings.CorporatePrivateMedical] = ProductIconImageNames.ImageNameHealth,
            [ProductStrings.PersonalAccident] = ProductIconImageNames.ImageNameHealth,
            [ProductStrings.HealthcareFamilyEssentials] = ProductIconImageNames.ImageNameFamily,
            [ProductStrings.HealthcareCancerEssentials] = ProductIconImageNames.ImageNameHealth,
            [ProductStrings.HealthcarePhysioEssentials] = ProductIconImageNames.ImageNameHealth,
            [ProductStrings.Motor] = ProductIconImageNames.ImageNameMotor,
            [ProductStrings.Home] = ProductIconImageNames.ImageNameHome,
            [ProductStrings.BellalinPlusMotor] = ProductIconImageNames.ImageNameMotor,
            [ProductStrings.BellalinPlusHome] = ProductIconImageNames.ImageNameHome,
            [ProductStrings.Travel] = ProductIconImageNames.ImageNameTravel,
            [ProductStrings.CriticalIllness] = ProductIconImageNames.ImageNameHealth,
            [ProductStrings.Life] = ProductIconImageNames.ImageNameLife,
            [ProductStrings.IncomeProtection] = ProductIconImageNames.ImageNameFinancial,
            [ProductStrings.Response] = ProductIconImageNames.ImageNameHome
        };

        public string ContactUsItemDefaultImageName => ProductIconImageNames.ImageNameMinimumData;

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Waits synchronously for the repository, so initialisation does not go on until the
            // customer has been loaded.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            // With no customer, no analytics are reported and ContactUsItems is left as it was.
            if (customer == null) { return; }

            _analyticsTracker.ReportAppState(StringResources.Analytics.SupportTags.ContactUsPageTag);

            // Pension-scheme group accounts are filtered out before conversion, so they never
            // produce contact items; every product and all other group accounts are passed to the
            // converter.
            var supportItems = _dataConverter.Convert(customer.Products, customer.GroupAccounts.Where(acc => acc.AccountType != GroupAccountType.PensionScheme).ToList());
            var generalEnquiryItems = new KeyValuePair<string, IList<string>>(SupportStrings.GeneralSectionTitle,
                        new List<string> { SupportStrings.GeneralEnquiries, SupportStrings.Complaints });
            // The general group is added to the end of the converter's list, so it comes after the
            // product groups. Its two titles go through the same click command as every other
            // item.
            supportItems.Add(generalEnquiryItems);
            _contactUsItems = supportItems;
        }

        /// <summary>
        /// A new command wrapping ContactUsItemClicked is created each time this property is read.
        /// </summary>
        public IAsyncCommand<string> ContactUsItemClickedCommand =>
            new NonMvvmCrossAsyncCommand<string>(ContactUsItemClicked);

        /// <summary>
        /// Only starts navigation and returns a task that is already complete. Example: a tap on
        /// Travel finds an action and opens TravelContactUsDetailViewModel with no data. A tap on
        /// GeneralEnquiries finds no action and opens ContactUsDetailViewModel with Title set to
        /// GeneralEnquiries.
        /// </summary>
        private Task ContactUsItemClicked(string itemTitle)
        {
            if (_navigationActions.TryGetValue(itemTitle, out var navigationAction))
            {
                navigationAction(null);
            }
            else
            {
                // The generic screen receives its navigation data as the dictionary from
                // EncodeIntoDictionary, and that data carries only the mapped title.
                var navData = new ContactUsDetailNavigationData { Title = GetNavigationTitleValue(itemTitle) };
                SimpleNavigator.NavigateTo<ContactUsDetailViewModel>(navData.EncodeIntoDictionary());
            }

            return Task.CompletedTask;
        }

        private string GetNavigationTitleValue(string itemTitle)
        {
            // Returns the mapped navigation title when one exists; otherwise it returns the
            // display title itself.
            return _contactUsDisplayTitleToNavigationTitle.TryGetValue(itemTitle, out var navigationTitle)
                ? navigationTitle
                : itemTitle;
        }
    }
}
