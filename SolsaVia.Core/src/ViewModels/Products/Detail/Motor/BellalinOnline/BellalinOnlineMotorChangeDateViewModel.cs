/*
 * Lets the user pick the date a motor policy change takes effect, then opens an authenticated web
 * journey for that change. ViewIsInitializing reads the policy number and change type from
 * navigation data and loads the customer synchronously. It then derives the allowed date window,
 * picks the title, URL template and analytics tag, and builds the date input and Continue action.
 * The date input writes the chosen date into _selectedDate through OnChangeDateInputAction, and
 * ContinueCommand formats that date and the policy number into the stored URL. When the window
 * shrinks to a single day, no date input is built and Continue cannot get past validation.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products;
using SolsaVia.Core.ViewModels.NavigationData;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline
{
	public class BellalinOnlineMotorChangeDateViewModel : BaseSolsaViaViewModel
	{
		/// <summary>
		/// Tag placed on the date input's DataContext; nameof makes it the literal text
		/// "ChangeDateElementInput".
		/// </summary>
		private const string ContextChangeDateElementInput = nameof(ChangeDateElementInput);

		private readonly IBasicRepository<Customer> _customerRepository;
		private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
		private readonly IWebNavigator _webNavigator;
		
		private BellalinOnlineMotorChangeDateTypeEnum _bellalinOnlineMotorChangeDateType;
		/// <summary>
		/// Analytics tag chosen by change type in ViewIsInitializing and reported by
		/// ContinueCommand on every tap.
		/// </summary>
		private string _actionTag = string.Empty;
		private string _securePolicyNumber;
		/// <summary>
		/// Written only by OnChangeDateInputAction and read by ContinueCommand, which refuses to
		/// continue while it is still null.
		/// </summary>
		private DateTime? _selectedDate;
		/// <summary>
		/// Format template chosen by change type, taking the policy number as {0} and the ISO 8601
		/// date as {1}.
		/// </summary>
		private string _webUrl = string.Empty;

		public string Title { get; private set; } = string.Empty;

		public BellalinOnlineMotorChangeDateViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
												   IBasicRepository<Customer> customerRepository,
												   IWebNavigator webNavigator,
												   IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
		{
			_webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
			_webNavigator = webNavigator;
			_customerRepository = customerRepository;
		}


		public ElementActionViewModel ChangeDateActionViewModel { get; private set; }

		public string ChangeDateSubText { get; private set; }

		public string FutureChangeDateText { get; private set; }

		public string SecurePolicyNumber
		{
			get => _securePolicyNumber;
			private set => SetProperty(ref _securePolicyNumber, value);
		}

		public DateTime? SelectedDate
		{
			get => _selectedDate;
			set => SetProperty(ref _selectedDate, value);
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();

			SecurePolicyNumber = GetNavigationContext<BellalinOnlineMotorChangeDateNavigationData>().SecurePolicyNumber;
			_bellalinOnlineMotorChangeDateType = GetNavigationContext<BellalinOnlineMotorChangeDateNavigationData>().BellalinOnlineMotorChangeDateType;
			// Both start as DateTime.MinValue, so when no customer is loaded they compare equal
			// and the date input is left out below.
			var minDate = new DateTime();
			var maxDate = new DateTime();

			// Blocks on the repository task; Single throws when the product list holds no match,
			// or more than one, for the policy number.
			var customer = _customerRepository.Get<Customer>().Result;
			var product = customer?.Products?.Single(x => x.SecurePolicyNumber == SecurePolicyNumber);
			var bellalinOnlineMotor = (BellalinOnlineMotorProduct)product;

			if (customer != null)
			{
				// The window starts at the pending future change date, or today's UTC date when
				// there is none. It ends at the earlier of the renewal date and today plus 60
				// days.
				minDate = GetMinDate(customer.CurrentUtcDateTime.Date, bellalinOnlineMotor.FutureChangeDate).Date;
				maxDate = GetMaxDate(customer.CurrentUtcDateTime.Date, bellalinOnlineMotor.RenewalDate).Date;

				// Must run before ChangeDateSubText is built, because that text formats
				// FutureChangeDateText into itself.
				FutureChangeDateText = GetChangeFutureDateText(bellalinOnlineMotor.FutureChangeDate, minDate, maxDate);
				ChangeDateSubText = GetChangeDateSubText(bellalinOnlineMotor.FutureChangeDate, minDate, maxDate);
			}

			if (_bellalinOnlineMotorChangeDateType == BellalinOnlineMotorChangeDateTypeEnum.AddDriver)
			{
				Title = BellalinOnlineMotorDetailStrings.AddADriver;
				_webUrl = BellalinOnlineLinkPaths.AddADriverUrl;
				_actionTag = BellalinOnlineTags.BellalinOnlineMotorDetailAddADriverActionTag;

				AnalyticsTracker.ReportAppState(BellalinOnlineTags.BellalinOnlineMotorAddADriverPageTag);
			}
			else
			{
				Title = BellalinOnlineMotorDetailStrings.ChangeCarDetailsAndUsage;
				_webUrl = BellalinOnlineLinkPaths.ChangeCarDetailsAndUsageUrl;
				_actionTag = BellalinOnlineTags.BellalinOnlineMotorDetailChangeDetailsAndUsageActionTag;

				AnalyticsTracker.ReportAppState(BellalinOnlineTags.BellalinOnlineMotorChangeDetailsAndUsagePageTag);
			}

			// Equal bounds leave nothing to choose, so the input is dropped and the change is
			// reported as unavailable. For example, today is 1 March, no renewal falls before 30
			// April and the future change date is 30 April, so both bounds are 30 April.
			if (minDate.Date.CompareTo(maxDate.Date) != 0)
			{
				ChangeDateInputViewModel = new ElementDateInputViewModel
										   (
												initialValue: new DateTime?(minDate),
												placeholder: BellalinOnlineMotorDetailStrings.ChangeDatePlaceholderText,
												onTextUpdated: OnChangeDateInputAction,
												externalMargins: ElementMargins.ExternalNone(),
												minValue: new DateTime?(minDate),
												maxValue: new DateTime?(maxDate)
										   )
											{
												DataContext = ContextChangeDateElementInput
											};
			}
			else
			{
				ChangeDateInputViewModel = null;

				AnalyticsTracker.ReportAppState(BellalinOnlineTags.MotorDetailMtaUnavailable);
			}

			ChangeDateActionViewModel = new ElementActionViewModel
			(
				new NonMvvmCrossAsyncCommand<string>(ContinueCommand),
				textStyle: ElementTextStyle.LinkSmall,
				text: CommonStrings.Continue
			)
			{
				DataContext = CommonStrings.Continue
			};

			// Title and the text properties are auto-properties with no change notification, so
			// this call is what pushes them to the view.
			RaiseAllPropertiesChanged();
		}

		public ElementDateInputViewModel ChangeDateInputViewModel;

		private void OnChangeDateInputAction(string dataContext, string dateText)
		{
			ChangeDateInputViewModel.ErrorText = null;
			// Clears any earlier validation message first. ParseExact throws FormatException when
			// the text does not match ShortDateFormatString. It writes the field directly, so
			// SelectedDate raises no change notification here.
			_selectedDate = DateTime.ParseExact(dateText, DateTimeValueConverterStrings.ShortDateFormatString, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reports the tap before validating. Without a date it shows the validation text on the
		/// input, or returns silently when no input was built. Otherwise it shows progress,
		/// requests the authenticated journey, dismisses progress and then opens the URI or shows
		/// an alert.
		/// </summary>
		private async Task ContinueCommand(string _)
		{
			AnalyticsTracker.ReportUserAction(_actionTag);

			if (_selectedDate == null)
			{
				if (ChangeDateInputViewModel != null)
				{
					ChangeDateInputViewModel.ErrorText = BellalinOnlineMotorDetailStrings.ChangeDateValidationText;
				}
				return;
			}

			await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);

			// The date is written in ISO8601Date format regardless of the format the input used.
			var redirectUrl = string.Format(_webUrl, _securePolicyNumber, _selectedDate?
													.ToString(DateTimeValueConverterStrings.ISO8601Date));

			var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(redirectUrl);

			await SimplePopupPresenter.DismissProgressAsync();

			if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
			{
				_webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
			}
			else
			{
				SimplePopupPresenter.ShowAlert(new AlertViewModel { Title = string.Empty, Message = CommonStrings.LoadingFailedMessage, NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null) });
			}
		}

		/// <summary>
		/// A pending future change date takes precedence over today.
		/// </summary>
		private DateTime GetMinDate(DateTime currentDate, DateTime? changeFutureDate) => changeFutureDate ?? currentDate;

		private DateTime GetMaxDate(DateTime currentDate, DateTime? renewalDate)
		{
			// Today 1 March gives a cap of 30 April, and a renewal on 10 April is earlier, so it
			// is chosen. A null renewal date makes the comparison false, so the cap is used.
			var currentDateMaxChangeDate = currentDate.AddDays(60);
			return (renewalDate < currentDateMaxChangeDate ? renewalDate : currentDateMaxChangeDate).GetDateTime();
		}

		/// <summary>
		/// With no future change date, the sub text is used without formatting. A one-day window
		/// gives the sixty-days text. Otherwise FutureChangeDateText is formatted in.
		/// </summary>
		private string GetChangeDateSubText(DateTime? changeFutureDate, DateTime minDate, DateTime maxDate) => !changeFutureDate.HasValue
			? BellalinOnlineMotorDetailStrings.ChangeDateSubTextFormat
			: minDate.Date.CompareTo(maxDate.Date) == 0 ? BellalinOnlineMotorDetailStrings.ChangeDateSixtyDaysTodaySubText : string.Format(BellalinOnlineMotorDetailStrings.ChangeDateHasFutureChangeDateSubTextFormat, FutureChangeDateText);

		/// <summary>
		/// Empty when there is no future change date or the window is one day. Otherwise it joins
		/// the day number, the suffix from GetSuperscriptOrdinal, a space and the month in
		/// MTAEffectiveChangeMonth format; for the 3rd it is "3", the suffix, a space and the month
		/// text.
		/// </summary>
		private static string GetChangeFutureDateText(DateTime? changeFutureDate, DateTime minDate, DateTime maxDate) => !changeFutureDate.HasValue ? string.Empty : minDate.Date.CompareTo(maxDate.Date) == 0 ? string.Empty : string.Format("{0}{1}", changeFutureDate.GetDateTime().Day.ToString() + changeFutureDate.GetSuperscriptOrdinal(), " " + changeFutureDate.GetDateTime().ToString(DateTimeValueConverterStrings.MTAEffectiveChangeMonth));
	}
}
