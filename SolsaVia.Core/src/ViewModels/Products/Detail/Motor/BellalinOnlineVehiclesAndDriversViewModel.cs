/*
 * Shows the driver and usage details of the first vehicle on an online motor policy, plus a button
 * that opens an authenticated change-policy web page. ViewIsInitializing blocks while loading the
 * customer and finds the product by the secure policy number in the navigation data. SetUp must
 * run after it, because SetUpElements and the change handler read the product and secure policy
 * number it stores. The change button follows a progress, authenticate, then open-or-alert
 * sequence.
 */
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.StringResources;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    public class BellalinOnlineVehiclesAndDriversViewModel : BaseSolsaViaViewModel
    {
        #region Fields

        private readonly IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> _customerRepository;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// Both fields are set in ViewIsInitializing and read later by SetUpElements and
        /// OnMakeAChangeTapped.
        /// </summary>
        private string _securePolicyNumber;
        private BellalinOnlineMotorProduct _product;

        #endregion

        #region Properties

        /// <summary>
        /// Plain auto-properties filled by SetUpElements; they stay null when no vehicle is found.
        /// </summary>
        public string MainDriver { get; set; }
        public string AdditionalDrivers { get; set; }
        public string VehicleUsage { get; set; }
        public string OvernightLocation { get; set; }
        public string AnnualMileage { get; set; }
        public ElementActionViewModel MakeAChangeViewModel { get; set; }

        #endregion

        public BellalinOnlineVehiclesAndDriversViewModel(IAnalyticsTracker analyticsTracker, IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IWebNavigator webNavigator) : base(analyticsTracker)
        {
            _customerRepository = customerRepository;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// The public entry point for building elements; the returned task is already completed.
        /// </summary>
        public Task SetUp() => SetUpElements();

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var navigationContext = GetNavigationContext<PolicyNumberNavigationData>();
            // The repository task is waited on synchronously because this override cannot be
            // async.
            var customer = _customerRepository.Get<Bellalin.Mobile.Models.Customer.Customer>().GetAwaiter().GetResult();

            _securePolicyNumber = navigationContext.SecurePolicyNumber;
            // First throws if no online motor product has this secure policy number. A null
            // product list leaves _product null, which SetUpElements tolerates through its
            // null-conditional reads.
            _product = customer.Products?.OfType<BellalinOnlineMotorProduct>().First(p => p.SecurePolicyNumber == _securePolicyNumber);
        }

        private Task SetUpElements()
        {
            // Only the first vehicle is shown. A null product, null vehicle list or empty list
            // leaves the text properties unset, but the change button is still created.
            var firstVehicle = _product?.Vehicles?.FirstOrDefault();

            if (firstVehicle != null)
            {
                // First and last name joined by a space, for example "Jo Smith".
                MainDriver = $"{firstVehicle.MainDriver.FirstName} {firstVehicle.MainDriver.LastName}";
                AdditionalDrivers = CreateAdditionalDriversList(firstVehicle.AdditionalDrivers);
                VehicleUsage = firstVehicle.VehicleUsage;
                OvernightLocation = firstVehicle.OvernightLocation;
                // The mileage value is inserted into a localized format string.
                AnnualMileage = string.Format(BellalinOnlineMotorDetailStrings.AnnualMileageStringFormat, firstVehicle.AnnualMileage);
            }

            MakeAChangeViewModel = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(OnMakeAChangeTapped),
                CallToActionStyleType.Primary,
                BellalinOnlineMotorDetailStrings.MakeAChange,
                textStyle: ElementTextStyle.Bold);

            return Task.CompletedTask;
        }

        private string CreateAdditionalDriversList(System.Collections.Generic.IList<BellalinOnlineDriver> drivers)
        {
            // Each driver is appended with a trailing separator. For example, Ann Lee and Bo Kim
            // give "Ann Lee, Bo Kim, ".
            var driversString = drivers.Aggregate(string.Empty, (current, additionalDriver) => current + $"{additionalDriver.FirstName} {additionalDriver.LastName}, ");

            // Only the final separator is removed, giving "Ann Lee, Bo Kim". An empty list yields
            // an empty string, which has nothing to trim.
            if (driversString.EndsWith(", "))
            {
                driversString = driversString.Remove(driversString.Length - 2, 2);
            }

            return driversString;
        }

        private async Task OnMakeAChangeTapped(string _)
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.BellalinOnlineTags.MotorDetailVehiclesAndDriversChangePolicyActionTag);
            await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);

            // The change path is keyed by the secure policy number saved during initialization,
            // not by the plain policy number.
            string path = string.Format(BellalinOnlineLinkPaths.MakeChangesUrlFormat, _securePolicyNumber);
            var webJourneyResult =
                await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);

            // The progress popup closes before the outcome is handled, so the browser or alert
            // appears without a spinner.
            await SimplePopupPresenter.DismissProgressAsync();

            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
            else
            {
                // Any status other than Success shows the generic loading-failed alert, whose Ok
                // action has no command.
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = string.Empty,
                    Message = CommonStrings.LoadingFailedMessage,
                    NeutralAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
                });
            }
        }
    }
}
