/*
 * Builds a pension payment-breakdown tab. The constructor only stores the product, component, fund
 * value, texts and colours. CreateElements packs these with tap handlers into one operation model,
 * and the injected section operation turns that model into element sections. Each handler is a
 * Func<Task> that first reports an analytics tag. It then shows an alert, navigates to the
 * payments screen with encoded navigation data, or fetches an authenticated web journey and opens
 * its URL internally. Alerts go through the base class's popup presenter, and their OK button
 * closes them through DismissPopupMessage.
 */
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Mvx.Popup;
using System;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Tabs
{
    /// <summary>
    /// Builds the payment breakdown tab as element sections and wires each tap to an analytics
    /// event plus a popup or a navigation.
    /// </summary>
    public class YourPaymentBreakdownTabViewModel : BaseSolsaViaElementBasedViewModel, IYourPaymentBreakdownTabViewModel
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly IElementSectionViewModelOperation<YourPaymentBreakdownTabOperationModel> _yourPaymentBreakdownTabOperation;
        /// <summary>
        /// Read for TaxRelief, which picks net or gross wording, and handed whole to the operation
        /// model.
        /// </summary>
        private readonly PensionComponent _pensionComponent;
        private readonly decimal _fundValue;
        private readonly string _headingText;
        private readonly string _subheaderText;
        /// <summary>
        /// The same array reference is handed on to the operation model, not copied here.
        /// </summary>
        private readonly string[] _hexColors;
        private readonly PensionProduct _pensionProduct;

        public override string Title => PensionStrings.YourPaymentBreakdownTitle;

        /// <summary>
        /// Only stores its arguments; nothing is built until CreateElements runs.
        /// </summary>
        public YourPaymentBreakdownTabViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IElementSectionViewModelOperation<YourPaymentBreakdownTabOperationModel> yourPaymentBreakdownTabOperation,
            PensionComponent pensionComponent,
            PensionProduct pensionProduct,
            string headingText,
            string subheaderText,
            decimal fundValue,
            string[] hexColors,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _yourPaymentBreakdownTabOperation = yourPaymentBreakdownTabOperation;
            _pensionComponent = pensionComponent;
            _pensionProduct = pensionProduct;
            _fundValue = fundValue;
            _headingText = headingText;
            _subheaderText = subheaderText;
            _hexColors = hexColors;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Handlers are created here but run only on tap, so the product and component they read
        /// are the ones stored at construction.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Any positive tax relief switches the total contribution popup to the net wording;
            // zero or negative relief keeps the gross wording.
            bool isNetDisplay = _pensionComponent.TaxRelief > 0;
            // For example, TaxRelief of 25 gives the net title and content, while 0 gives the
            // gross pair.
            string totalContributionPopupTitle = isNetDisplay
                ? PensionStrings.YourPaymentBreakdownPaidInNetPopupTitle
                : PensionStrings.YourPaymentBreakdownPaidInGrossPopupTitle;

            string totalContributionPopupContent = isNetDisplay
                ? PensionStrings.YourPaymentBreakdownPaidInNetPopupContent
                : PensionStrings.YourPaymentBreakdownPaidInGrossPopupContent;

            // Products with the "MyMoney" provider go to the in-app payments screen; all others
            // open an authenticated web journey.
            Func<Task> yourPaymentBreakdownSinglePaymentAction =
                _pensionProduct.IsPensionWithProvider("MyMoney")
                ? YourPaymentBreakdownMyMoneySinglePaymentAction()
                : YourPaymentBreakdownSinglePaymentAction();

            // Both single-payment actions are always set: the Unisure one always navigates in-app
            // with its own tag, while the other depends on the provider check above.
            var operationModel = new YourPaymentBreakdownTabOperationModel
            {
                Product = _pensionProduct,
                HexColors = _hexColors,
                HeadingText = _headingText,
                SubheaderText = _subheaderText,
                Component = _pensionComponent,
                FundValue = _fundValue,
                InvestmentPerformanceAction = PopupWithAnalytics(
                    PensionStrings.YourPaymentBreakdownInvestmentPerformancePopupTitle,
                    PensionStrings.YourPaymentBreakdownInvestmentPerformancePopupContent,
                    PensionTags.YourPaymentBreakdownInvestmentPerformanceTooltipTappedActionTag),
                TotalContributionAction = PopupWithAnalytics(
                    totalContributionPopupTitle,
                    totalContributionPopupContent,
                    PensionTags.YourPaymentBreakdownYourTotalContributionTooltipTappedActionTag),
                TaxReliefAction = PopupWithAnalytics(
                    PensionStrings.YourPaymentBreakdownTaxReliefPopupTitle,
                    PensionStrings.YourPaymentBreakdownTaxReliefPopupContent,
                    PensionTags.YourPaymentBreakdownTotalTaxReliefTooltipTappedActionTag),
                OtherPaymentAction = PopupWithAnalytics(
                    PensionStrings.YourPaymentBreakdownOtherPaymentsPopupTitle,
                    PensionStrings.YourPaymentBreakdownOtherPaymentsPopupContent,
                    PensionTags.YourPaymentBreakdownTotalOtherPaymentTooltipTappedActionTag),
                YourPaymentBreakdownUnisureSinglePaymentAction = NavigateWithAnalytics<MakePaymentsViewModel>(
                    PensionTags.MakePaymentsSinglePaymentUnisureButtonTappedActionTag),
                YourPaymentBreakdownSinglePaymentAction = yourPaymentBreakdownSinglePaymentAction
            };

            // Section layout and ordering are decided entirely by the injected operation from this
            // model.
            return _yourPaymentBreakdownTabOperation.CreateElementSections(operationModel);
        }

        /// <summary>
        /// Reports the tap before the web journey is fetched, so the event is recorded even when no
        /// URL is opened.
        /// </summary>
        private Func<Task> YourPaymentBreakdownSinglePaymentAction() => async () =>
        {
            _analyticsTracker.ReportUserAction(PensionTags.MakePaymentsSinglePaymentButtonTappedActionTag);
            // Awaited, so the returned task completes only after the journey lookup and any URL
            // opening; errors from the lookup reach whoever runs the action.
            await GetCustomersSecurePolicyAndOpenUrlInternally(PensionPaths.MakePaymentsSinglePaymentPathFormat);
        };

        /// <summary>
        /// Shares NavigateWithAnalytics with the Unisure action, so the navigation data is
        /// identical and only the analytics tag tells the two taps apart.
        /// </summary>
        private Func<Task> YourPaymentBreakdownMyMoneySinglePaymentAction() =>
            NavigateWithAnalytics<MakePaymentsViewModel>(PensionTags.MakePaymentsSinglePaymentButtonTappedActionMyMoneyTag);

        /// <summary>
        /// The path is a format string whose placeholder takes the secure policy number.
        /// </summary>
        private async Task GetCustomersSecurePolicyAndOpenUrlInternally(string path)
        {
            // For example, a format of "payments/{0}/single" with secure policy number ABC yields
            // "payments/ABC/single".
            var relativeUrl = string.Format(path, _pensionProduct.SecurePolicyNumber);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativeUrl);

            // Opens nothing unless the journey status says to open and a URI came back, so other
            // statuses end silently.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.OpenJourneyUrl
                && webJourney.Uri != null)
            {
                // AbsoluteUri hands the navigator the full URI string, not just the relative path
                // that was requested.
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Each call returns a fresh delegate that captures its own title, content and tag; the
        /// alert's only button dismisses it.
        /// </summary>
        private Func<Task> PopupWithAnalytics(
            string title,
            string content,
            string actionTag) => () =>
            {
                // Reported before the alert is built, so the tap is counted even if showing the
                // popup fails.
                _analyticsTracker.ReportUserAction(actionTag);

                // NeutralAction pairs the OK label with the command that runs when it is pressed.
                var viewModel = new AlertViewModel
                {
                    Title = title,
                    Message = content,
                    NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok,
                        new NonMvvmCrossAsyncCommand(DismissPopupMessage))
                };

                // Uses the same base-class presenter that DismissPopupMessage later tells to
                // dismiss.
                SimplePopupPresenter.ShowAlert(viewModel);

                // The work is synchronous, so a completed task satisfies the Func<Task> signature.
                return Task.CompletedTask;
            };

        /// <summary>
        /// Navigation data always marks a single payment and carries both the plain and secure
        /// policy numbers.
        /// </summary>
        private Func<Task> NavigateWithAnalytics<T>(string actionTag)
            where T : BaseViewModel => () =>
            {
                // The tag is passed in by the caller, so the same navigation is logged under
                // different events.
                _analyticsTracker.ReportUserAction(actionTag);

                // Built on every tap from the stored product rather than cached.
                var navigationData = new MakePaymentsNavigationData
                {
                    PolicyNumber = _pensionProduct.PolicyNumber,
                    SecurePolicyNumber = _pensionProduct.SecurePolicyNumber,
                    IsSinglePayment = true
                };

                // The data is encoded into a dictionary of navigation parameters; both callers
                // pass MakePaymentsViewModel as T.
                SimpleNavigator.NavigateTo<T>(navigationData.EncodeIntoDictionary());

                return Task.CompletedTask;
            };

        /// <summary>
        /// Wrapped in a NonMvvmCrossAsyncCommand to serve as the OK command of every alert built by
        /// PopupWithAnalytics.
        /// </summary>
        private Task DismissPopupMessage()
        {
            SimplePopupPresenter.DismissAlert();

            return Task.CompletedTask;
        }
    }
}
