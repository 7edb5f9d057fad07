/*
 * Screen offering two ways to start a motor claim: a link that dials the motor-claims number and a
 * button that opens an authenticated claim web page. ViewIsInitializing reads the policy number
 * from navigation data, reports the page view, builds both element view models and raises property
 * changes so bindings see them. The claim button shows a progress popup while the authenticated
 * URL is requested, then opens it in the internal web navigator or shows a loading-failed alert.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Details;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using CommonStrings = Bellalin.Mobile.ViewModels.Resources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor
{
    public class BellalinOnlineMotorClaimDetailViewModel : BaseSolsaViaViewModel
    {
        #region Fields
        private string _policyNumber;

        #endregion

        #region Services

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly IMainThreadComponent _mainThreadComponent;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IDeviceInfo _deviceInfo;

        #endregion

        #region Properties

        public string PolicyNumber
        {
            get => _policyNumber;
            set => SetProperty(ref _policyNumber, value);
        }

        /// <summary>
        /// Plain fields assigned in ViewIsInitializing and null until then; they do not raise
        /// change notifications themselves.
        /// </summary>
        public ElementDetailsActionViewModel CallDetailsActionViewModel;
        public ElementActionViewModel ClaimActionViewModel;

        #endregion

        public BellalinOnlineMotorClaimDetailViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IWebNavigator webNavigator, IMainThreadComponent mainThreadComponent, IConfirmationDialer confirmationDialer, IDeviceInfo deviceInfo, IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            _deviceInfo = deviceInfo;
            _confirmationDialer = confirmationDialer;
            _mainThreadComponent = mainThreadComponent;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Requires navigation data of PolicyNumberNavigationData type.
            PolicyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;

            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.BellalinOnlineTags.BellalinOnlineMotorClaimsPageTag);

            // The command's string argument is ignored. CallCommand dials the phone-number
            // constant directly, whatever DataContext holds.
            CallDetailsActionViewModel = new ElementDetailsActionViewModel(new NonMvvmCrossAsyncCommand<string>(CallCommand), PhoneNumberStrings.MotorClaimsNumber, null, ElementTextStyle.Bold, DetailsActionStyleType.Link, ElementMargins.ExternalNone())
            {
                DataContext = PhoneNumberStrings.MotorClaimsNumber,
            };

            ClaimActionViewModel = new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(MakeClaimCommand), CallToActionStyleType.Primary, BellalinOnlineMotorDetailStrings.ClaimOnlineButtonText, textStyle: ElementTextStyle.Bold)
            {
                DataContext = BellalinOnlineMotorDetailStrings.ClaimOnlineButtonText
            };

            // The two element fields do not notify on assignment, so all properties are
            // re-announced once both exist.
            RaiseAllPropertiesChanged();
        }

        private Task CallCommand(string _)
        {
            // On Apple tablets the tap does nothing, with neither analytics nor dialing; every
            // other idiom and platform combination dials.
            if (!(_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet && _deviceInfo.Platform == Platform.Apple))
            {
                AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.BellalinOnlineTags.BellalinOnlineMotorDetailCallActionTag);

                // The confirmation dialer is invoked through the main-thread component rather than
                // on the command's thread.
                _mainThreadComponent.RunOnMainThread(() =>
                {
                    _confirmationDialer.Dial(new ConfirmationDialerCallModel
                    {
                        PhoneNumber = SolsaVia.Core.StringResources.PhoneNumberStrings.MotorClaimsNumber
                    });
                });
            }

            return Task.CompletedTask;
        }

        private async Task MakeClaimCommand(string _)
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.Products.BellalinOnlineTags.BellalinOnlineMotorDetailMakeAClaimOnlineActionTag);

            await SimplePopupPresenter.ShowProgressAsync(CommonStrings.FirstLoadingMessage);

            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(BellalinOnlineLinkPaths.MakeAClaimUrl);

            // Progress is dismissed before the status is checked, so both the browser and the
            // alert appear with no spinner showing.
            await SimplePopupPresenter.DismissProgressAsync();

            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                // The navigator takes a string, so the absolute form of the returned URI is
                // passed.
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
            else
            {
                // The single Ok action carries no command.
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
