/*
 * Builds the action cards for the details tab of an online motor policy and runs the journey
 * behind each card. The parent screen calls SetPolicyNumberNavigationContext, which stores the
 * policy identifiers, loads the customer, builds the card list and raises a change notification
 * for Cards. Each card's command does one of two things: it navigates to a native page for cards
 * in the native list, or it fetches an authenticated web journey for a path built from the secure
 * policy number and opens it in an in-app browser, showing an alert when that fails. A feature
 * toggle decides whether the cover card is native or a web link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline.Tabs
{
    public class BellalinOnlineMotorDetailTabViewModel : BaseSolsaViaViewModel, IBellalinOnlineMotorTab
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly AppConfiguration _appConfiguration;

        /// <summary>
        /// Cards listed here are routed to in-app pages by CreateCommand; every other card opens a
        /// web journey. A card added to the enum also needs a case in the matching navigate method,
        /// or its command does nothing when native or shows the failure alert when web.
        /// </summary>
        private readonly IList<AvailableCardsEnum> _nativeJourneyCards = new List<AvailableCardsEnum>
        {
            AvailableCardsEnum.VehiclesAndDrivers,
            AvailableCardsEnum.CoverDetailsAndExcesses
        };

        /// <summary>
        /// Set before the cards are built and read again when a card is tapped, so commands use the
        /// most recently supplied policy, not the one current when they were created.
        /// </summary>
        private PolicyNumberNavigationData _navigationData;

        public BellalinOnlineMotorDetailTabViewModel(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, 
            IBasicRepository<Customer> customerRepository, 
            IAnalyticsTracker analyticsTracker, 
            IWebNavigator webNavigator, 
            AppConfiguration appConfiguration) : base(analyticsTracker)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// Null until the first call to SetPolicyNumberNavigationContext; each call replaces it
        /// with a whole new list rather than editing it in place.
        /// </summary>
        public IList<ElementLargeActionViewModel> Cards { get; private set; }

        private enum AvailableCardsEnum
        {
            VehiclesAndDrivers,
            CoverDetailsAndExcesses,
            ViewPolicyDetails,
            PolicyDocuments,
            HelpWithYourPolicy
        }

        public async Task SetPolicyNumberNavigationContext(PolicyNumberNavigationData navigationData)
        {
            _navigationData = navigationData;

            // The field must be assigned before this line, since CreateCards reads it to find the
            // product and to format the policy number text.
            Cards = new List<ElementLargeActionViewModel>(await CreateCards());
            await RaisePropertyChanged(() => Cards);
        }

        private async Task<IList<ElementLargeActionViewModel>> CreateCards()
        {
            var result = new List<ElementLargeActionViewModel>();
            Customer customer = await _customerRepository.Get<Customer>();
            // Matches on either the secure or the plain policy number and takes the first hit;
            // First throws when the customer has no matching product, and a null Products list
            // also throws.
            Product product = customer.Products.First(x => x.SecurePolicyNumber == _navigationData.SecurePolicyNumber || x.PolicyNumber == _navigationData.PolicyNumber);

            string policyNumberText = string.Format(BellalinOnlineMotorDetailStrings.PolicyNumberFormat, _navigationData.PolicyNumber);

            result.TryAddRange(new List<ElementLargeActionViewModel>
            {
                new ElementLargeActionViewModel(
                    BellalinOnlineMotorDetailStrings.VehiclesAndDrivers, 
                    BellalinOnlineMotorDetailStrings.VehiclesAndDriversDetail, 
                    command: CreateCommand(AvailableCardsEnum.VehiclesAndDrivers))
            });

            // The toggle swaps only the second card: enabled gives the native cover card with the
            // product's display name as helper text, disabled gives the web policy-details card.
            // Either way the list holds four cards in this order: vehicles, this one, documents,
            // help.
            if (_appConfiguration.FeatureToggles.BellalinOnlineMotorNativeCoverDetailsEnabled)
            {
                string coverLevelText = string.Format(BellalinOnlineMotorDetailStrings.CoverLevelFormat, product.DisplayName);

                result.TryAddRange(new List<ElementLargeActionViewModel>
                {
                    new ElementLargeActionViewModel(
                        BellalinOnlineMotorDetailStrings.CoverDetailsAndExcesses, 
                        BellalinOnlineMotorDetailStrings.CoverDetailsAndExcessesDetail, 
                        helperText: coverLevelText, 
                        command: CreateCommand(AvailableCardsEnum.CoverDetailsAndExcesses))
                });
            }
            else
            {
                result.TryAddRange(new List<ElementLargeActionViewModel>
                {
                    new ElementLargeActionViewModel(
                        BellalinOnlineMotorDetailStrings.ViewPolicyDetails,
                        BellalinOnlineMotorDetailStrings.ViewPolicyDetailsDetail,
                        command: CreateCommand(AvailableCardsEnum.ViewPolicyDetails))
                });
            }

            // Only the help card carries the policy number text built above.
            result.TryAddRange(new List<ElementLargeActionViewModel>
            {
                new ElementLargeActionViewModel(
                    BellalinOnlineMotorDetailStrings.PolicyDocuments, 
                    BellalinOnlineMotorDetailStrings.PolicyDocumentsDetail, 
                    command: CreateCommand(AvailableCardsEnum.PolicyDocuments)),

                new ElementLargeActionViewModel(
                    BellalinOnlineMotorDetailStrings.HelpWithYourPolicy, 
                    BellalinOnlineMotorDetailStrings.HelpWithYourPolicyDetail, 
                    helperText: policyNumberText, 
                    command: CreateCommand(AvailableCardsEnum.HelpWithYourPolicy))
            });

            return result;
        }

        /// <summary>
        /// The command wraps a lambda, so the navigation runs on each execution, not when the card
        /// is created.
        /// </summary>
        private IAsyncCommand CreateCommand(AvailableCardsEnum card)
        {
            if (IsNativeJourney(card))
            {
                return new NonMvvmCrossAsyncCommand(() => NavigateToNativePage(card));
            }

            return new NonMvvmCrossAsyncCommand(() => NavigateToExternalLink(card));
        }

        /// <summary>
        /// Reports the analytics tag and then navigates, passing the navigation data encoded as a
        /// dictionary so the target page can recover the same policy. A card without a case here
        /// does nothing.
        /// </summary>
        private async Task NavigateToNativePage(AvailableCardsEnum card)
        {
            switch (card)
            {
                case AvailableCardsEnum.VehiclesAndDrivers:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailVehiclesAndDriversActionTag);
                    SimpleNavigator.NavigateTo<BellalinOnlineVehiclesAndDriversViewModel>(_navigationData.EncodeIntoDictionary());
                    break;
                case AvailableCardsEnum.CoverDetailsAndExcesses:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailCoverAndExcessesActionTag);
                    SimpleNavigator.NavigateTo<BellalinOnlineMotorCoverAndExcessesViewModel>(_navigationData.EncodeIntoDictionary());
                    break;
            }
        }

        private async Task NavigateToExternalLink(AvailableCardsEnum card)
        {
            // Stays empty for a card with no case below, which skips the web request and falls
            // through to the failure alert.
            string path = string.Empty;
            bool didNavigate = false;

            switch (card)
            {
                case AvailableCardsEnum.ViewPolicyDetails:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailViewDetailsActionTag);
                    path = string.Format(BellalinOnlineLinkPaths.ViewDetailsUrlFormat, _navigationData.SecurePolicyNumber);
                    break;
                case AvailableCardsEnum.PolicyDocuments:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailPolicyDocumentsActionTag);
                    path = string.Format(BellalinOnlineLinkPaths.PolicyDocumentsUrlFormat, _navigationData.SecurePolicyNumber);
                    break;
                case AvailableCardsEnum.HelpWithYourPolicy:
                    AnalyticsTracker.ReportUserAction(BellalinOnlineTags.MotorDetailHelpWithYourPolicyActionTag);
                    path = string.Format(BellalinOnlineLinkPaths.HelpWithYourPolicyUrlFormat, _navigationData.SecurePolicyNumber);
                    break;
            }

            if (path.IsNotNullOrEmpty())
            {
                // The progress popup covers the authentication round trip and is dismissed before
                // the status is checked, so it is gone whether the status is Success or not.
                await SimplePopupPresenter.ShowProgressAsync(Bellalin.Mobile.ViewModels.Resources.CommonStrings.FirstLoadingMessage);
                WebDeepLinkJourneyResult webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
                await SimplePopupPresenter.DismissProgressAsync();

                if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
                {
                    _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
                    didNavigate = true;
                }
            }

            // Reached with didNavigate false either when the path was empty or when the journey
            // status was anything other than Success; both cases show the same generic
            // loading-failed alert with a single OK button that has no command.
            if (!didNavigate)
            {
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = string.Empty,
                    Message = Bellalin.Mobile.ViewModels.Resources.CommonStrings.LoadingFailedMessage,
                    NeutralAction = new Tuple<string, IAsyncCommand>(Bellalin.Mobile.ViewModels.Resources.CommonStrings.Ok, null)
                });
            }
        }

        private bool IsNativeJourney(AvailableCardsEnum card)
        {
            return _nativeJourneyCards.Contains(card);
        }
    }
}
