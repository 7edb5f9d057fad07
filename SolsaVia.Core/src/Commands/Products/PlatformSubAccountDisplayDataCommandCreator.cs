/*
 * Decides what tapping a platform sub-account does. When the native details toggle is on, pension
 * groups listed in PensionProductGroupNames open PensionViewModel. Otherwise the tap becomes an
 * authenticated web deep link, and its path format depends on whether the group is a pension. Both
 * routes report a tapped event tagged with the lowercased product group.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Throw = Bellalin.Mobile.Application.Support.Error.Exception.Throw;

namespace SolsaVia.Core.Commands.Products
{
    public class PlatformSubAccountDisplayDataCommandCreator : IPlatformSubAccountDisplayDataCommandCreator
    {
        /// <summary>
        /// Group names are compared with the default string comparer, so case and spacing must
        /// match exactly; "sipp" is not counted as a pension group.
        /// </summary>
        private static readonly ISet<string> PensionProductGroupNames = new SortedSet<string>
        {
            "Income Drawdown",
            "SIPP"
        };

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly IWebNavigator _webNavigator;
        private readonly AppConfiguration _appConfiguration;


        public PlatformSubAccountDisplayDataCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            AppConfiguration appConfiguration,
            ISimpleNavigator simpleNavigator,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _appConfiguration = appConfiguration;
            _simpleNavigator = simpleNavigator;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateDetailsCommand(SubAccount subAccount, bool isWorkplace)
        {
            // A null sub-account throws when the command is created, not when it runs.
            Throw.IfNull(subAccount, nameof(subAccount));

            // Worked cases: toggle on with group "SIPP" gives the native screen. Toggle off with
            // "SIPP" gives the web command with the pension path. Any group outside the set gives
            // the web command with the details path, whatever the toggle says.
            return _appConfiguration.FeatureToggles.MyMoneyNativeDetailsEnabled &&
                   PensionProductGroupNames.Contains(subAccount.ProductGroup)
                ? CreateDetailsNavigationCommand(subAccount, isWorkplace)
                : CreateWebNavigationCommand(subAccount);
        }

        private IAsyncCommand CreateWebNavigationCommand(SubAccount subAccount)
        {
            var format = PensionProductGroupNames.Contains(subAccount.ProductGroup)
                ? PensionPaths.MyMoneyPensionPathFormat : PensionPaths.MyMoneyDetailsPathFormat;

            // The secure account number fills the chosen format. The redirect path is fixed now,
            // while the command runs later.
            var redirectUrl = string.Format(format, subAccount.SecureAccountNumber);

            return new NonMvvmCrossAsyncCommand(() => PerformWebNavigationCommand(redirectUrl, subAccount));
        }

        private IAsyncCommand CreateDetailsNavigationCommand(SubAccount subAccount, bool isWorkplace) =>
            new NonMvvmCrossAsyncCommand(() =>
            {
                // The native screen is keyed by the plain account number in
                // PolicyNumberNavigationData, not the secure number used for web paths.
                _simpleNavigator.NavigateTo<PensionViewModel>(new PolicyNumberNavigationData
                {
                    PolicyNumber = subAccount.AccountNumber
                }.EncodeIntoDictionary());

                // Here analytics follows navigation; in the web route it comes before the journey
                // request.
                SendAnalytics(subAccount);

                return Task.CompletedTask;
            });

        private async Task PerformWebNavigationCommand(string redirectUri, SubAccount subAccount)
        {
            // Reported before awaiting, so the tap counts even if the journey fails.
            SendAnalytics(subAccount);

            var webJourneyResult =
                await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(redirectUri);

            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }

        private void SendAnalytics(SubAccount subAccount)
        {
            // A group of "Income Drawdown" becomes "income drawdown" in the tag; a null group
            // formats as an empty string.
            var analyticsTag = string.Format(StringResources.Analytics.DisplayDataTags.MyMoneyPlatformSubAccountTappedTagFormat,
                subAccount.ProductGroup?.ToLower());

            _analyticsTracker.ReportUserAction(analyticsTag);
        }
    }
}
