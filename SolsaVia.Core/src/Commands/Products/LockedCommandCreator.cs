/*
 * Builds tap commands for locked policies and platform accounts, and both kinds end in
 * NavigateToLockedPolicy. With the photo unlock toggle on, the stored photo verification status
 * picks the route: a generated unlock web journey, or the native unlock options screen. With the
 * toggle off, the web journey is always used. The web route either opens the generated URL with
 * OpenUrlExternally or shows a connection error alert when no URL comes back. Unlock taps are
 * reported to analytics with the product type as context.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account.Authentication;
using SolsaVia.Core.ViewModels.NavigationData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Bellalin.Mobile.Application.Support.Analytics.TagResources;

namespace SolsaVia.Core.Commands.Products
{
    public class LockedCommandCreator : ILockedCommandCreator
    {
        private readonly IPolicyWebJourneyBehavior _webJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;
        private readonly IPhotoVerificationBehavior _photoVerificationBehavior;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly IWebNavigator _webNavigator;

        public LockedCommandCreator(
            IPolicyWebJourneyBehavior webJourneyBehavior,
            IPhotoVerificationBehavior photoVerificationBehavior,
            IAnalyticsTracker analyticsTracker,
            AppConfiguration appConfig,
            ISimplePopupPresenter simplePopupPresenter,
            IWebNavigator webNavigator)
        {
            _webJourneyBehavior = webJourneyBehavior;
            _photoVerificationBehavior = photoVerificationBehavior;
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
            _simplePopupPresenter = simplePopupPresenter;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateLockedPolicyCommand(Product product, ISimpleNavigator navigator)
        {
            // The lambda captures the product itself, so the secure policy number and product type
            // are read each time the command runs, not when it is created.
            Func<Task> command = () => NavigateToLockedPolicy(product.SecurePolicyNumber, product.ProductType, navigator);
            return new NonMvvmCrossAsyncCommand(command);
        }

        public IAsyncCommand CreateLockedAccountCommand(Bellalin.Mobile.Models.PlatformAccount.Account account, ISimpleNavigator navigator)
        {
            // The secure account number fills the policy number slot. A null product group becomes
            // an empty string, so analytics context and navigation data never carry null.
            Func<Task> command = () => NavigateToLockedPolicy(account.SecureAccountNumber, account.ProductGroup ?? string.Empty, navigator);
            return new NonMvvmCrossAsyncCommand(command);
        }

        private async Task NavigateToLockedPolicy(string policyNumber, string productType, ISimpleNavigator navigator)
        {
            // The toggle is read on every run, so a configuration change takes effect on the next
            // tap without rebuilding the command.
            if (_appConfig.FeatureToggles.DpaPhotoUnlockEnabled)
            {
                TrackUnlockPolicy(productType);

                var status = _photoVerificationBehavior.GetPhotoVerificationStatus();

                // Only UploadSucceeded skips the options screen; every other status leads to
                // DpaUnlockOptionsViewModel.
                if (status == Bellalin.Mobile.Models.Verification.PhotoVerificationStatus.UploadSucceeded)
                {
                    await NavigateToUnlockWebJourney(productType);
                }
                else
                {
                    // Policy number and product type travel as an encoded dictionary, so the
                    // options screen receives both without another lookup.
                    navigator.NavigateTo<DpaUnlockOptionsViewModel>(new DpaUnlockNavigationData { ProductType = productType, PolicyNumber = policyNumber}.EncodeIntoDictionary());
                }
            }

            else
            {
                await NavigateToUnlockWebJourney(productType);
            }
        }

        private async Task NavigateToUnlockWebJourney(string productType)
        {
            var url = await _webJourneyBehavior.GenerateLockedPolicyUnlockJourney();

            // A null URL is the only failure signal checked. The early return keeps the alert
            // below from showing after a successful open.
            if (url != null)
            {
                TrackUnlockPolicy(productType);
                _webNavigator.OpenUrlExternally(url.AbsoluteUri);
                return;
            }

            // The single OK button carries a null command, so dismissing the alert does nothing
            // further.
            _simplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = ErrorStrings.CheckConnectionError,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });
        }

        private void TrackUnlockPolicy(string productType)
        {
            var analyticsContextParams = new Dictionary<string, object>
            {
                { ContextKeys.ProductTypeKey, productType}
            };

            _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.UnlockActionTag, analyticsContextParams);
        }
    }
}
