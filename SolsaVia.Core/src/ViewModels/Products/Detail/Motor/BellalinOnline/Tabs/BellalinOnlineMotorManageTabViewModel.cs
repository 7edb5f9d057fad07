/*
 * Builds the manage-tab action cards for an online motor policy and runs the action behind each
 * card. SetPolicyNumberNavigationContext stores the navigation data, which both card creation and
 * later command runs read. It then loads the customer and finds the product by secure or plain
 * policy number, creating cards only when that product is a BellalinOnlineMotorProduct. Each
 * card's command goes through PerformOnwardNavigation. That method either navigates within the
 * app, or requests an authenticated web journey for a formatted path and opens it internally. If
 * neither succeeds, it shows a failure alert. The Cards list is replaced as a whole and a change
 * notification is raised once it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.Models;
using SolsaVia.Core.ViewModels.NavigationData;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;
using BellalinOnlineMotorDetailStrings = SolsaVia.Core.StringResources.BellalinOnlineMotorDetailStrings;
using BellalinOnlineLinkPaths = SolsaVia.Core.StringResources.BellalinOnlineLinkPaths;
using BellalinOnlineTags = SolsaVia.Core.StringResources.Analytics.Products.BellalinOnlineTags;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs
{
	public class BellalinOnlineMotorManageTabViewModel : BaseSolsaViaViewModel, IBellalinOnlineMotorTab
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly AppConfiguration _appConfiguration;

        /// <summary>
        /// Set before the cards are created, so every card command sees the policy numbers it was
        /// built for.
        /// </summary>
        private PolicyNumberNavigationData _navigationData;

        public BellalinOnlineMotorManageTabViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IBasicRepository<Customer> customerRepository,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator,
            AppConfiguration appConfiguration)
            : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// Replaced only by SetPolicyNumberNavigationContext; an empty list means no matching
        /// online motor product was found.
        /// </summary>
        public IList<ElementLargeActionViewModel> Cards { get; private set; }

        public async Task SetPolicyNumberNavigationContext(PolicyNumberNavigationData navigationData)
        {
            _navigationData = navigationData;

            var cards = await CreateCards();

            // Copies the built cards into a fresh list before notifying the binding.
            Cards = new List<ElementLargeActionViewModel>(cards);
            await RaisePropertyChanged(() => Cards);
        }

        private async Task<IList<ElementLargeActionViewModel>> CreateCards()
        {
            var cards = new List<ElementLargeActionViewModel>();

            var customer = await _customerRepository.Get<Customer>();
            // Takes the first product whose secure policy number or plain policy number matches. A
            // null customer or product list gives a null product, and therefore no cards.
            var product = customer?.Products?.FirstOrDefault(x => x.SecurePolicyNumber == _navigationData.SecurePolicyNumber || x.PolicyNumber == _navigationData.PolicyNumber);
            var bellalinOnlineMotorProduct = product as BellalinOnlineMotorProduct;
            // Any other product type, or no match at all, leaves the card list empty.
            if (bellalinOnlineMotorProduct != null)
            {
                // Extra info is only shown when automatic renewal is on; otherwise the renewal
                // card gets null extra text.
                var autoRenewalText = bellalinOnlineMotorProduct.AutomaticRenewal
                    ? BellalinOnlineMotorDetailStrings.AutoRenewalAdditionalInfo
                    : null;

                // Card order is claim, then changes, then the two toggled cards, with automatic
                // renewal always last. For example, with the toggle off there are three cards, and
                // with it on there are five.
                cards.TryAddRange(new List<ElementLargeActionViewModel>
                    {
                        new ElementLargeActionViewModel(BellalinOnlineMotorDetailStrings.MakeAClaim,
                            BellalinOnlineMotorDetailStrings.MakeAClaimDetail,
                            command: CreateCommand(AvailableCardsEnum.MakeAClaim)),
                        new ElementLargeActionViewModel(BellalinOnlineMotorDetailStrings.MakeChangesToYourPolicy,
                            BellalinOnlineMotorDetailStrings.MakeChangesDetail,
                            command: CreateCommand(AvailableCardsEnum.MakeChangesToYourPolicy))
                    });

                // The feature toggle adds the add-driver and change-car-details cards, which both
                // open the in-app change-date screen.
                if (_appConfiguration.FeatureToggles.BellalinOnlineMotorMtaDateChangeEnabled)
                {
                    cards.TryAddRange(new List<ElementLargeActionViewModel>
                    {
                        new ElementLargeActionViewModel(BellalinOnlineMotorDetailStrings.AddADriver,
                            BellalinOnlineMotorDetailStrings.AddADriverDetail,
                            command: CreateCommand(AvailableCardsEnum.AddDriver)),
                        new ElementLargeActionViewModel(BellalinOnlineMotorDetailStrings.ChangeCarDetailsAndUsage,
                            BellalinOnlineMotorDetailStrings.ChangeCarDetailsAndUsageDetail,
                            command: CreateCommand(AvailableCardsEnum.ChangeCarDetailsAndUsage))
                    });
                }

                cards.TryAddRange(new List<ElementLargeActionViewModel>
                    {
                        new ElementLargeActionViewModel(BellalinOnlineMotorDetailStrings.AutomaticRenewal,
                            BellalinOnlineMotorDetailStrings.AutomaticRenewalDetail,
                            additionalInfoText: autoRenewalText,
                            command: CreateCommand(AvailableCardsEnum.AutomaticRenewal))
                    });
            }

            return cards;
        }

        /// <summary>
        /// Identifies which card's command is running; each command captures one value.
        /// </summary>
        private enum AvailableCardsEnum
        {
            AutomaticRenewal,
            MakeAClaim,
            MakeChangesToYourPolicy,
            AddDriver,
            ChangeCarDetailsAndUsage
        }

        /// <summary>
        /// Wraps PerformOnwardNavigation in a command with the card value captured, so one method
        /// serves every card.
        /// </summary>
        private IAsyncCommand CreateCommand(AvailableCardsEnum card) => new NonMvvmCrossAsyncCommand(() => PerformOnwardNavigation(card));

        private async Task PerformOnwardNavigation(AvailableCardsEnum card)
        {
            // The path stays empty for in-app cases, which skips the web journey block.
            // didNavigate records whether any navigation took place.
            string path = string.Empty;
            var didNavigate = false;

            switch (card)
            {
                case AvailableCardsEnum.MakeAClaim:
                    // In-app cases mark success up front, because the navigator call has no result
                    // to check.
                    didNavigate = true;
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailMakeAClaimActionTag);
                    SimpleNavigator.NavigateTo<BellalinOnlineMotorClaimDetailViewModel>(new PolicyNumberNavigationData {PolicyNumber = _navigationData?.PolicyNumber}.EncodeIntoDictionary());
                    break;
                case AvailableCardsEnum.MakeChangesToYourPolicy:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailMakeChangesActionTag);
                    // Web cases only build the path here; success is decided after the journey
                    // request below.
                    path = string.Format(BellalinOnlineLinkPaths.MakeChangesUrlFormat, _navigationData.SecurePolicyNumber);
                    break;
                case AvailableCardsEnum.AutomaticRenewal:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailAutomaticRenewalActionTag);
                    path = string.Format(BellalinOnlineLinkPaths.AutomaticRenewalUrlFormat, _navigationData.SecurePolicyNumber);
                    break;
                case AvailableCardsEnum.AddDriver:
                    didNavigate = true;
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailAddADriveActionTag);
                    // Add driver and change car details share the change-date screen and differ
                    // only in the change-date type they pass.
                    SimpleNavigator.NavigateTo<BellalinOnlineMotorChangeDateViewModel>(new BellalinOnlineMotorChangeDateNavigationData
                    {
                        SecurePolicyNumber = _navigationData?.SecurePolicyNumber,
                        BellalinOnlineMotorChangeDateType = BellalinOnlineMotorChangeDateTypeEnum.AddDriver
                    }.EncodeIntoDictionary());
                    break;
                case AvailableCardsEnum.ChangeCarDetailsAndUsage:
                    didNavigate = true;
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailChangeCarDetailsAndUsageActionTag);
                    SimpleNavigator.NavigateTo<BellalinOnlineMotorChangeDateViewModel>(new BellalinOnlineMotorChangeDateNavigationData
                    {
                        SecurePolicyNumber = _navigationData?.SecurePolicyNumber,
                        BellalinOnlineMotorChangeDateType = BellalinOnlineMotorChangeDateTypeEnum.ChangeCarDetails
                    }.EncodeIntoDictionary());
                    break;
            }

            if (path.IsNotNullOrEmpty())
            {
                // The progress indicator covers only the journey request and is dismissed before
                // the result is checked, so it clears whatever the status is.
                await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);
                var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
                await SimplePopupPresenter.DismissProgressAsync();

                // Any status other than an authenticated journey leaves didNavigate false, which
                // leads to the failure alert.
                if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.AuthenticatedWebJourney)
                {
                    _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
                    didNavigate = true;
                }
            }

            // Reached with false only when a web journey was not authenticated or no case matched
            // the card.
            if (!didNavigate)
            {
                // Empty title, and an OK button with a null command, so dismissing the alert runs
                // nothing further.
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = string.Empty,
                    Message = CommonStrings.LoadingFailedMessage,
                    NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
                });
            }
        }
    }
}
