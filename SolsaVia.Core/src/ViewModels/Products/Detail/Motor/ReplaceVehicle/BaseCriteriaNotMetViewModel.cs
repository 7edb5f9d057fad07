/*
 * Abstract base for pages that show a title and detail text supplied by a subclass and offer two
 * actions. One calls a number through a confirmation dialer; the other resets navigation to the
 * app hub root. Subclasses give the analytics tags for the page view, the dial tap and the details
 * tap. PhoneNumber defaults to the manage-policy number and may be overridden.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using SolsaVia.Core.ViewModels.BottomNavigation;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public abstract class BaseCriteriaNotMetViewModel : BaseSolsaViaViewModel
    {
        private readonly IConfirmationDialer _confirmationDialer;

        public abstract string Title { get; }
        public abstract string Detail { get; }
        public virtual string PhoneNumber => PhoneNumberStrings.MotorProductManagePolicyNumber;
        public IAsyncCommand CallUsCommand => new NonMvvmCrossAsyncCommand(DialNumber);
        public IAsyncCommand PolicyOverviewCommand => new NonMvvmCrossAsyncCommand(NavigateToPolicyOverview);

        /// <summary>
        /// Read from the navigation context on every access, so it depends on
        /// PolicyNumberNavigationData having been passed when this page was opened.
        /// </summary>
        protected string PolicyNumber => GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
        protected abstract string DialTag { get; }
        protected abstract string DetailsTag { get; }
        protected abstract string PageTag { get; }

        protected BaseCriteriaNotMetViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer) : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(PageTag);
        }

        private Task NavigateToPolicyOverview()
        {     
            AnalyticsTracker.ReportUserAction(DetailsTag);
            // NavigateToRoot replaces the stack with the hub, so after this tap the user is out of
            // the journey, not one step back.
            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
            return Task.CompletedTask;
        }

        private Task DialNumber()
        {
            AnalyticsTracker.ReportUserAction(DialTag);
            // The number is passed to the confirmation dialer rather than dialled directly.
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = PhoneNumber });
            return Task.CompletedTask;
        }
    }
}
