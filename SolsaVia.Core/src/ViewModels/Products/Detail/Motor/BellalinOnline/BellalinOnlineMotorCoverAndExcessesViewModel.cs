/*
 * Shows the cover level, cover type, no-claims discount, optional covers and excess amounts for
 * one motor policy, with a link into an authenticated web journey for making changes.
 * ViewIsInitializing must run first: it sets the title, reports the page, loads the customer
 * synchronously and keeps the matching product and policy number. SetUp then fills the display
 * properties from the product's first vehicle and builds the Make a change action. That action
 * formats the policy number into the changes URL, requests the journey, and opens it or shows an
 * alert. Visibility flags hide each excess row whose amount is not positive.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.Collections;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline
{
	public class BellalinOnlineMotorCoverAndExcessesViewModel : BaseSolsaViaViewModel
	{
		private readonly IBasicRepository<Customer> _customerRepository;
		private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
		private readonly IWebNavigator _webNavigator;

		private BellalinOnlineMotorProduct _product;
		private string _securePolicyNumber;

		/// <summary>
		/// Compared with each add-on's AddOnType using case-sensitive ordinal string equality when
		/// choosing the cover type text.
		/// </summary>
		private readonly string _motorLegalServicesCoverType = "Motor legal services";

		public string Title { get; private set; } = string.Empty;

		public BellalinOnlineMotorCoverAndExcessesViewModel(IAnalyticsTracker analyticsTracker,
														 IBasicRepository<Customer> customerRepository,
														 IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
														 IWebNavigator webNavigator) : base(analyticsTracker)
		{
			_customerRepository = customerRepository;
			_webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
			_webNavigator = webNavigator;
		}

		public string CoverLevel { get; private set; }

		public string CoverType { get; private set; }

		public string NoClaimsDiscount { get; private set; }

		public string IncludedCovers { get; private set; }

		public string OptionalCovers { get; private set; }

		public string VoluntaryExcess { get; private set; }

		public string CompulsoryExcess { get; private set; }

		public string TotalExcess { get; private set; }

		public string YoungDriverExcess { get; private set; }

		public string NonApprovedRepairerExcess { get; private set; }

		public string CarTypeExcess { get; private set; }

		public string WindscreenRepairExcess { get; private set; }

		public string WindscreenReplacementExcess { get; private set; }

		public string NonApprovedWindscreenRepairExcess { get; private set; }

		public string NonApprovedWindscreenReplacementExcess { get; private set; }

		public bool ShowAdditionalExcesses { get; private set; }

		public bool ShowGlassExcesses { get; private set; }

		public bool ShowNonApprovedRepairerExcess { get; private set; }

		public bool ShowYoungDriverExcess { get; private set; }

		public bool ShowCarTypeExcess { get; private set; }

		public bool ShowWindscreenRepairExcess { get; private set; }

		public bool ShowWindscreenReplacementExcess { get; private set; }

		public bool ShowNonApprovedWindscreenRepairExcess { get; private set; }

		public bool ShowNonApprovedWindscreenReplacementExcess { get; private set; }

		public ElementActionViewModel MakeAChangeViewModel { get; set; }

		/// <summary>
		/// Completes synchronously: SetUpElements does all its work inline and returns a completed
		/// task.
		/// </summary>
		public Task SetUp() => SetUpElements();

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();

			Title = BellalinOnlineMotorDetailStrings.CoverDetailsAndExcesses;
			AnalyticsTracker.ReportAppState(BellalinOnlineTags.BellalinOnlineMotorCoverDetailsAndExcessesPageTag);

			var navigationContext = GetNavigationContext<PolicyNumberNavigationData>();
			// Blocks on the repository task. First throws when no motor product has this policy
			// number. A null Products list short-circuits the whole chain, leaving _product null.
			var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
			_securePolicyNumber = navigationContext.SecurePolicyNumber;
			_product = customer.Products?
			                   .OfType<BellalinOnlineMotorProduct>()
			                   .First(p => p.SecurePolicyNumber == _securePolicyNumber);
		}

		private Task SetUpElements()
		{
			// Only the first vehicle is shown. With no product or no vehicle, every display
			// property keeps its default and only the action below is built.
			BellalinOnlineVehicle vehicle = _product?.Vehicles.FirstOrDefault();
			if (vehicle != null)
			{
				CoverLevel = _product?.DisplayName;
				// The legal services format is used only when an add-on of that type is included
				// in cover. A null list, or one with no such included add-on, gives the bare cover
				// type name.
				CoverType = vehicle.AdditionalCoverDetails == null || vehicle.AdditionalCoverDetails.Where(x => x.AddOnType == _motorLegalServicesCoverType && x.IsIncludedInCover).IsEmpty() ? vehicle.CoverTypeName : string.Format(BellalinOnlineMotorDetailStrings.ComprehensiveMotorLegalServicesFormat, vehicle.CoverTypeName);
				NoClaimsDiscount = CreateNoClaimsDiscountString(vehicle.MainDriver.NoClaimDiscount);

				if (vehicle.AdditionalCoverDetails != null)
				{
					// Lists only add-ons that are not included in cover. When
					// AdditionalCoverDetails is null, OptionalCovers stays null.
					OptionalCovers = CreateCoversList(vehicle.AdditionalCoverDetails.Where(x => !x.IsIncludedInCover));
				}

				// Math.Round with no mode rounds halves to even, so 250.5 shows "£250" and 251.5
				// shows "£252". The pound sign is fixed text and the number follows the current
				// culture.
				VoluntaryExcess = $"£{Math.Round(vehicle.Excess.VoluntaryExcess)}";
				CompulsoryExcess = $"£{Math.Round(vehicle.Excess.CompulsoryExcess)}";
				TotalExcess = $"£{Math.Round(vehicle.Excess.TotalExcess)}";
				YoungDriverExcess = $"£{Math.Round(vehicle.Excess.YoungDriverExcess)}";
				NonApprovedRepairerExcess = $"£{Math.Round(vehicle.Excess.NonApprovedRepairerExcess)}";
				CarTypeExcess = $"£{Math.Round(vehicle.Excess.CarTypeExcess)}";
				WindscreenRepairExcess = $"£{Math.Round(vehicle.Excess.WindscreenRepairExcess)}";
				WindscreenReplacementExcess = $"£{Math.Round(vehicle.Excess.WindscreenReplacementExcess)}";
				NonApprovedWindscreenRepairExcess = $"£{Math.Round(vehicle.Excess.NonApprovedWindScreenRepairExcess)}";
				NonApprovedWindscreenReplacementExcess = $"£{Math.Round(vehicle.Excess.NonApprovedWindscreenReplacementExcess)}";

				// Each row shows only for a positive amount, so a zero excess hides its row.
				ShowNonApprovedRepairerExcess = vehicle.Excess.NonApprovedRepairerExcess > 0;
				ShowYoungDriverExcess = vehicle.Excess.YoungDriverExcess > 0;
				ShowCarTypeExcess = vehicle.Excess.CarTypeExcess > 0;
				ShowWindscreenRepairExcess = vehicle.Excess.WindscreenRepairExcess > 0;
				ShowWindscreenReplacementExcess = vehicle.Excess.WindscreenReplacementExcess > 0;
				ShowNonApprovedWindscreenRepairExcess = vehicle.Excess.NonApprovedWindScreenRepairExcess > 0;
				ShowNonApprovedWindscreenReplacementExcess = vehicle.Excess.NonApprovedWindscreenReplacementExcess > 0;

				// The group flags only ever become true here and otherwise keep their false
				// default. The additional group covers repairer, car type and young driver; the
				// glass group covers the four windscreen amounts.
				if (ShowNonApprovedRepairerExcess || ShowCarTypeExcess || ShowYoungDriverExcess)
				{
					ShowAdditionalExcesses = true;
				}
				if (ShowWindscreenRepairExcess || ShowWindscreenReplacementExcess || ShowNonApprovedWindscreenRepairExcess || ShowNonApprovedWindscreenReplacementExcess)
				{
					ShowGlassExcesses = true;
				}
			}

			// Built even when no vehicle was found, so the change link exists after every SetUp.
			MakeAChangeViewModel = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(OnMakeAChangeTapped), text: BellalinOnlineMotorDetailStrings.MakeAChange, textStyle: ElementTextStyle.LinkSmall);

			return Task.CompletedTask;
		}

		private string CreateCoversList(System.Collections.Generic.IEnumerable<AdditionalCover> covers)
		{
			// Adds a newline after each add-on name and then trims the trailing one. For names A
			// and B this gives A, newline, B, newline, and then A, newline, B. An empty sequence
			// stays empty. TrimEnd removes every trailing carriage-return or line-feed character.
			var coversList = covers.Aggregate(string.Empty, (current, additionalCover) => current + additionalCover.AddOnType + Environment.NewLine);

			if (coversList.EndsWith(Environment.NewLine))
			{
				coversList = coversList.TrimEnd(Environment.NewLine.ToCharArray());
			}

			return coversList;
		}

		private string CreateNoClaimsDiscountString(NoClaimsDiscount ncd)
		{
			string noClaimsDiscount = string.Empty;
			// A single year picks the fixed singular text, and any other count is formatted in;
			// for example, Protected with 3 years formats 3 into NoClaimsDiscountProtectedFormat.
			// None gives the literal "None", and any other enum value returns an empty string.
			switch (ncd.NoClaimsDiscountType)
			{
				case NoClaimsDiscountType.None:
					noClaimsDiscount = "None";
					break;
				case NoClaimsDiscountType.Protected:
					noClaimsDiscount = ncd.NumberOfYears == 1
						? BellalinOnlineMotorDetailStrings.NoClaimsDiscountProtected1yFormat
						: string.Format(BellalinOnlineMotorDetailStrings.NoClaimsDiscountProtectedFormat, ncd.NumberOfYears);
					break;
				case NoClaimsDiscountType.Unprotected:
					noClaimsDiscount = ncd.NumberOfYears == 1
						? BellalinOnlineMotorDetailStrings.NoClaimsDiscountUnprotected1yFormat
						: string.Format(BellalinOnlineMotorDetailStrings.NoClaimsDiscountUnprotectedFormat, ncd.NumberOfYears);
					break;
			}
			return noClaimsDiscount;
		}

		private async Task OnMakeAChangeTapped(string _)
		{
			// Reported before loading, so taps whose journey fails are still counted.
			AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailCoversAndExcessesActionTag);

			await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);

			// The policy number fills {0} of MakeChangesUrlFormat; the journey call then returns
			// the authenticated URI to open.
			var path = string.Format(BellalinOnlineLinkPaths.MakeChangesUrlFormat, _securePolicyNumber);

			var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);

			// Progress is dismissed before branching, so the spinner closes whether the journey
			// succeeded or not.
			await SimplePopupPresenter.DismissProgressAsync();

			// Success opens the returned absolute URI through OpenUrlInternally. Any other status
			// shows a loading-failed alert whose Ok button carries no command.
			if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
			{
				_webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
			}
			else
			{
				SimplePopupPresenter.ShowAlert(new AlertViewModel { Title = string.Empty, Message = CommonStrings.LoadingFailedMessage, NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null) });
			}
		}
	}
}
