/*
 * Fills the read-only detail screen for one fund inside a pension policy. SetUp reads
 * FundDetailNavigationData from the navigation context, loads the customer from the repository,
 * finds the pension by policy number, and picks one fund from one of two fund lists using the
 * passed index. The bound string properties are set from that fund. The injected call-to-action
 * builder is given this view model's popup presenter, navigator and help number, and then produces
 * the action list. SetUp ends by raising change notifications for every property.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Support.Buttons;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Pension
{
    /// <summary>
    /// Carries what SetUp reads: the policy to look up, the fund's position in the list that Title
    /// selects, the screen title and the help number handed to the action builder.
    /// </summary>
    public class FundDetailNavigationData
    {
        public string PolicyNumber { get; set; }
        /// <summary>
        /// Zero-based index into NonProtectedRightsFunds when Title equals the non-protected rights
        /// title, and into FormerProtectedRightsFunds for any other title.
        /// </summary>
        public int FundIndex { get; set; }
        public string Title { get; set; }
        public string SupportPhoneNumber { get; set; }
    }

    public class FundDetailViewModel : BaseSolsaViaViewModel
    {
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _fundName;
        public string FundName
        {
            get { return _fundName; }
            set
            {
                _fundName = value;
                RaisePropertyChanged(() => FundName);
            }
        }

        private string _fundValue;
        public string FundValue
        {
            get { return _fundValue; }
            set
            {
                _fundValue = value;
                RaisePropertyChanged(() => FundValue);
            }
        }

        private string _unitPrice;
        public string UnitPrice
        {
            get { return _unitPrice; }
            set
            {
                _unitPrice = value;
                RaisePropertyChanged(() => UnitPrice);
            }
        }

        private string _numberOfUnits;
        public string NumberOfUnits
        {
            get { return _numberOfUnits; }
            set
            {
                _numberOfUnits = value;
                RaisePropertyChanged(() => NumberOfUnits);
            }
        }
        
        /// <summary>
        /// _policyNumber and _fundIndex are copied from the navigation data in SetUp and read later
        /// in that same call.
        /// </summary>
        private string _policyNumber;
        private string _supportPhoneNumber;
        public string SupportPhoneNumber
        {
            get { return _supportPhoneNumber; }
            set { SetProperty(ref _supportPhoneNumber, value); }
        }

        private int _fundIndex;
        /// <summary>
        /// Each pair links an action type to the command it runs. The list comes from the pension
        /// call-to-action builder and is replaced as a whole, so bindings get a single
        /// notification.
        /// </summary>
        private IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> _productCallToActions;
        public IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> ProductCallToActions
        {
            get => _productCallToActions;
            private set
            {
                _productCallToActions = value;
                RaisePropertyChanged(() => ProductCallToActions);
            }
        }

        private FundDetailNavigationData _navigationData;
        private readonly IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> _customerRepository;
        private readonly IProductDetailCallToActionBuilder<PensionProduct> _pensionDetailCallToActionBuilder;

        public FundDetailViewModel(IAnalyticsTracker analyticsTracker, IProductDetailCallToActionBuilder<PensionProduct> pensionDetailCallToActionBuilder,
            IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository)
            : base(analyticsTracker)
        {
            _pensionDetailCallToActionBuilder = pensionDetailCallToActionBuilder;
            _customerRepository = customerRepository;
        }

        public void SetUp()
        {
            // Every following step dereferences the navigation data, so the navigation context
            // must be set before SetUp is called.
            _navigationData = GetNavigationContext<FundDetailNavigationData>();

            Title = _navigationData.Title;
            SupportPhoneNumber = _navigationData.SupportPhoneNumber;
            _policyNumber = _navigationData.PolicyNumber;
            _fundIndex = _navigationData.FundIndex;

            // The builder receives the popup presenter and navigator before GetCallToActions runs,
            // so the commands it creates work from this screen.
            _pensionDetailCallToActionBuilder.SimplePopupPresenter = SimplePopupPresenter;
            _pensionDetailCallToActionBuilder.SimpleNavigator = SimpleNavigator;

            // Blocks the calling thread until the repository task completes, which keeps SetUp
            // synchronous.
            Bellalin.Mobile.Models.Customer.Customer customer = _customerRepository.Get<Bellalin.Mobile.Models.Customer.Customer>().GetAwaiter().GetResult();
            // First returns the earliest pension with a matching policy number and throws
            // InvalidOperationException when the customer has pensions but none match.
            PensionProduct pensionProduct = customer?.Products?.OfType<PensionProduct>().First(p => p.PolicyNumber == _policyNumber);

            // Pensions matching IsPeltaViaPension get their own page tag, which is also used for
            // the actions.
            var pensionOrPeltaViaPensionAnalyticsTag = pensionProduct.IsPeltaViaPension() ? 
                StringResources.Analytics.Products.Detail.Pension.FundDetailTags.FundDetailPeltaViaPageTag :
                StringResources.Analytics.Products.Detail.Pension.FundDetailTags.FundDetailPageTag;
            // The tag chosen above is reported as the page state and is reused for the actions
            // further down.
            AnalyticsTracker.ReportAppState(pensionOrPeltaViaPensionAnalyticsTag);

            // The title also selects which fund list FundIndex refers to. For example, FundIndex 2
            // with any title other than the non-protected rights one reads the third former
            // protected rights fund.
            PensionFund fund = Title == ViewTitleStrings.NonProtectedRightsFundDetailTitle ?
                pensionProduct.Funds.NonProtectedRightsFunds[_fundIndex] :
                pensionProduct.Funds.FormerProtectedRightsFunds[_fundIndex];

            FundName = fund.Name;
            // A fund without a value, or a formatter that returns null, shows the shared
            // unavailable text instead of an empty field.
            FundValue = (fund.Value.HasValue ? fund.Value.Value.ToCurrencyString() : null) ?? StringResources.CommonStrings.Unavailable;

            // Unit price and unit count are only filled for pensions not matching
            // IsPeltaViaPension, with four decimal places each, e.g. 1.2345.
            if (!pensionProduct.IsPeltaViaPension())
            {
                UnitPrice = fund.UnitPrice.ToCurrencyString(4);
                NumberOfUnits = fund.Units.ToNumberString(4); 
            }

            // The help number goes onto the builder before GetCallToActions, which also receives
            // the page tag chosen above.
            _pensionDetailCallToActionBuilder.ProductHelpPhoneNumber = SupportPhoneNumber;
            ProductCallToActions = _pensionDetailCallToActionBuilder.GetCallToActions(pensionProduct, pensionOrPeltaViaPensionAnalyticsTag);

            // Notifies bindings of every property once more. For pensions matching
            // IsPeltaViaPension, UnitPrice and NumberOfUnits keep their earlier value, which is
            // null on a fresh instance.
            RaiseAllPropertiesChanged();
        }
    }
}
