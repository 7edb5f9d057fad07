/*
 * Shows the retirement age screen. CreateElements copies the policy numbers from navigation data,
 * picks one of two named operations according to the NativeChangeRetirementAgeEnabled toggle, and
 * gives it a set of callbacks. Every callback logs an analytics tag. Some then dial a fixed
 * number, open an authenticated or unauthenticated web journey in the in-app browser, or check
 * retirement caveats before moving to the change screen. The change action reads the policy fields
 * that CreateElements fills, so it relies on sections having been created first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions.ContentOverlays;
using Bellalin.Mobile.ViewModels.Resources.Help;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using Core;
using Bellalin.Mobile.Models.Customer;
using SolsaVia.Core.Models;
using Bellalin.Mobile.Behaviors.Constants;
using AppResources = Bellalin.Mobile.ViewModels.Resources.AppResources;
using Bellalin.Mobile.ViewModels.Support.AdobePdf;
using Bellalin.Mobile.ViewModels.Views.ContentOverlays;
using SolsaVia.Core.ViewModels.Views.ContentOverlays;
using SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using PhoneNumberStrings = Bellalin.Mobile.ViewModels.Support.Products.Cards.PhoneNumberStrings;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class YourRetirementAgeViewModel : BaseSolsaViaElementBasedViewModel
    {
        readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        readonly IAnalyticsTracker _analyticsTracker;
        readonly IWebNavigator _webNavigator;
        readonly IBasicRepository<Customer> _customerRepository;
        readonly ILazyResolver _lazyResolver;
        readonly IConfirmationDialer _confirmationDialer;
        readonly IPensionDetailsDataBehavior _pensionDetailsDataBehavior;
        readonly AppConfiguration _appConfiguration;

        /// <summary>
        /// Empty until CreateElements copies the values from the navigation context;
        /// YourRetirementAgeAction later uses both.
        /// </summary>
        string _policyNumber = string.Empty;
        string _securePolicyNumber = string.Empty;

        public override string Title => PensionStrings.YourRetirementAgeTitle;

        public YourRetirementAgeViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator,
            IBasicRepository<Customer> customerRepository,
            ILazyResolver lazyResolver,
            IConfirmationDialer confirmationDialer,
            IPensionDetailsDataBehavior pensionDetailsDataBehavior,
            AppConfiguration appConfiguration)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
            _customerRepository = customerRepository;
            _lazyResolver = lazyResolver;
            _confirmationDialer = confirmationDialer;
            _pensionDetailsDataBehavior = pensionDetailsDataBehavior;
            _appConfiguration = appConfiguration;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(PensionTags.YourRetirementAgePageTag);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            var data = GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = data.PolicyNumber;
            _securePolicyNumber = data.SecurePolicyNumber;

            // Toggle on resolves "NativeYourRetirementAgeOperation"; toggle off resolves
            // "YourRetirementAgeOperation". Both are used only through
            // IYourRetirementAgeOperation.
            var operation = _lazyResolver.Resolve<IYourRetirementAgeOperation>(IsNativeRetirementAgeJourney() ? "NativeYourRetirementAgeOperation" : "YourRetirementAgeOperation");
            // The operation is initialised with the plain policy number before it builds sections.
            operation.InitializePensionValues(_policyNumber);

            // ChangeRetirementAgeAction is wired to YourRetirementAgeAction. The callbacks that
            // take a string receive the secure policy number from the operation, not from the
            // stored field.
            return operation.CreateElementSections(new YourRetirementAgeOperationModel
            {
                CallUsAction = CallUsAction,
                RetirementInformationTappedAction = RetirementInformationTappedAction,
                RetirementForecasterAction = RetirementForecasterAction,
                RetirementPlannerAction = RetirementPlannerAction,
                ChangeRetirementAgeAction = YourRetirementAgeAction,
                NonProtectedRightsTappedAction = NonProtectedRightsTappedAction,
                FormerProtectedRightsTappedAction = FormerProtectedRightsTappedAction
            });
        }

        bool IsNativeRetirementAgeJourney() => _appConfiguration.FeatureToggles.NativeChangeRetirementAgeEnabled;

        /// <summary>
        /// Logs the tap, then passes a fixed early access number to the confirmation dialer.
        /// </summary>
        Task CallUsAction(string securePolicyNumber)
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeCallUsTappedActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel()
            {
                PhoneNumber = PhoneNumberStrings.YourRetirementAgeEarlyAccessNumber
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only records the tap; this method neither navigates nor changes state.
        /// </summary>
        Task RetirementInformationTappedAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeRetirementInformationTappedActionTag);
            return Task.CompletedTask;
        }

        async Task RetirementForecasterAction(string securePolicyNumber)
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeRetirementForecasterTappedActionTag);
            // The secure policy number fills the format's placeholder to produce the relative path
            // for the authenticated journey.
            var relativePath =
                string.Format(
                    PensionPaths.RetirementForecasterPathFormat,
                    securePolicyNumber);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativePath);
            // The page opens only when the status is Success and a Uri is present; any other
            // result leaves the user on this screen with no message.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }

        async Task RetirementPlannerAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeRetirementPlannerTappedActionTag);
            var url = PensionPaths.RetirementPlannerPath;
            // The planner path is not tied to a policy and uses the unauthenticated journey; a
            // null Uri means nothing opens.
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }

        async Task YourRetirementAgeAction(string securePolicyNumber)
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeChangeRetirementAgeTappedActionTag);
            // Progress stays visible across both the customer fetch and the caveats call, and is
            // dismissed before the result is checked.
            await SimplePopupPresenter.ShowProgressAsync(Core.StringResources.CommonStrings.FirstLoadingMessage);
            var customer = await _customerRepository.Get<Customer>();
            // The product is found by the stored plain policy number, and ?. passes null as the
            // secure number when no matching product exists.
            var product = customer.GetProduct(_policyNumber);
            var result = await _pensionDetailsDataBehavior.GetRetirementCaveats(product?.SecurePolicyNumber);
            await SimplePopupPresenter.DismissProgressAsync();

            // Navigation happens only when the caveats result has no error. The result itself is
            // not forwarded; the next screen receives only the two stored policy numbers.
            if (result.Error == null)
            {
                SimpleNavigator.NavigateTo<YourRetirementAgeMakeAChangeViewModel>(new PolicyNumberNavigationData() { PolicyNumber = _policyNumber, SecurePolicyNumber = _securePolicyNumber }.EncodeIntoDictionary());
                return;
            }

            // Any error shows a generic alert whose OK button is given no command.
            var alertViewModel = new AlertViewModel()
            {
                Title = Core.StringResources.ErrorStrings.GenericErrorMessageTitle,
                Message = Core.StringResources.ErrorStrings.GenericErrorMessageContent,
                NeutralAction = new Tuple<string, IAsyncCommand>(
                        StringResources.CommonStrings.Ok,
                        null)
            };
            SimplePopupPresenter.ShowAlert(alertViewModel);
        }

        /// <summary>
        /// Only records the tap; this method neither navigates nor changes state.
        /// </summary>
        Task NonProtectedRightsTappedAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeNonProtectedRightsTappedActionTag);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only records the tap; this method neither navigates nor changes state.
        /// </summary>
        Task FormerProtectedRightsTappedAction()
        {
            _analyticsTracker.ReportUserAction(PensionTags.YourRetirementAgeFormerProtectedRightsTappedActionTag);
            return Task.CompletedTask;
        }
    }
}
