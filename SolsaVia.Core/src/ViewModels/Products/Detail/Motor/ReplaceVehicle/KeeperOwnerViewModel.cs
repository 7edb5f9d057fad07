/*
 * Runs the first journey step, where the user confirms being both the registered keeper and the
 * registered owner. Each answer is stored separately, and NextButtonEnabled is true only when both
 * are true. A false answer reports analytics and at once opens the matching criteria-not-met page.
 * That page receives the policy-number navigation data encoded in ViewIsInitializing, so
 * ViewIsInitializing has to run before either command. Next goes to DateOfChangeViewModel without
 * navigation data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.Base;
using ReplaceVehicleTags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class KeeperOwnerViewModel : BaseSolsaViaViewModel
    {
        private const int JourneyPageNumber = 1;

        private bool _isRegisteredKeeper;
        private bool _isRegisteredOwner;
        /// <summary>
        /// Captured once when the view initializes and reused for both exit pages.
        /// </summary>
        private IDictionary<string, string> _encodedNavigationData;

        public ICommand RegisteredKeeperCommand => new NonMvvmCrossCommand<bool>(RegisteredKeeper);
        public ICommand RegisteredOwnerCommand => new NonMvvmCrossCommand<bool>(RegisteredOwner);

        public IAsyncCommand NextCommand => new NonMvvmCrossAsyncCommand(NavigateNext);

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        /// <summary>
        /// Computed rather than stored, so each answer handler has to raise its change explicitly.
        /// </summary>
        public bool NextButtonEnabled => _isRegisteredKeeper && _isRegisteredOwner;

        public KeeperOwnerViewModel(IAnalyticsTracker analyticsTracker)
            : base(analyticsTracker)
        {
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.KeeperAndOwnerPageTag);
            _encodedNavigationData = GetNavigationContext<PolicyNumberNavigationData>().EncodeIntoDictionary();
        }

        private void RegisteredKeeper(bool isRegisteredKeeper)
        {
            _isRegisteredKeeper = isRegisteredKeeper;

            // A false answer leaves the page but also stores false, so Next stays disabled if the
            // user comes back.
            if (isRegisteredKeeper == false)
            {
                AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.NotRegisteredKeeperTag);
                SimpleNavigator.NavigateTo<NotRegisteredKeeperViewModel>(_encodedNavigationData);
            }

            // Raised for true and false answers alike, since either can change whether both flags
            // are set.
            RaisePropertyChanged(() => NextButtonEnabled);
        }

        private void RegisteredOwner(bool isRegisteredOwner)
        {
            _isRegisteredOwner = isRegisteredOwner;

            if (isRegisteredOwner == false)
            {
                AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.NotRegisteredOwnerTag);
                SimpleNavigator.NavigateTo<NotRegisteredOwnerViewModel>(_encodedNavigationData);
            }

            RaisePropertyChanged(() => NextButtonEnabled);
        }

        private Task NavigateNext()
        {
            SimpleNavigator.NavigateTo<DateOfChangeViewModel>();
            return Task.CompletedTask;
        }
    }
}
