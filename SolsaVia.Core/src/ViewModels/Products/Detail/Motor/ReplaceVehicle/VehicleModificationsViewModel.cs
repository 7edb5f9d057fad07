/*
 * Asks whether the replacement vehicle has been modified and routes the user accordingly.
 * Answering yes fetches the quote and opens the modified-vehicle screen with its policy number.
 * Answering no enables Next, which opens the assumptions screen.
 */
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Repositories.Models;
using SolsaVia.Core.StringResources;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class VehicleModificationsViewModel : BaseSolsaViaViewModel
    {
        private const int JourneyPageNumber = 6;
        private bool _nextEnabled;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;

        /// <summary>
        /// A new command object is built on every read. The bool argument carries the user's
        /// answer.
        /// </summary>
        public IAsyncCommand<bool> VehicleModifiedCommand => new NonMvvmCrossAsyncCommand<bool>(VehicleModified);

        public IAsyncCommand NextCommand => new NonMvvmCrossAsyncCommand(NavigateNext);

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        public bool NextEnabled
        {
            get => _nextEnabled;
            // SetProperty updates the backing field and notifies the view of the change.
            private set => SetProperty(ref _nextEnabled, value);
        }

        public VehicleModificationsViewModel(IAnalyticsTracker analyticsTracker, IReplaceVehicleBehavior replaceVehicleBehavior) : base(analyticsTracker)
        {
            _replaceVehicleBehavior = replaceVehicleBehavior;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags.VehicleModificationsPageTag);
        }

        private async System.Threading.Tasks.Task VehicleModified(bool modified)
        {
            // Next is enabled only for an unmodified vehicle. A yes answer disables it before the
            // quote request starts.
            NextEnabled = !modified;
            if (modified)
            {
                // Navigation waits for the quote. Only the quote's policy number is passed on,
                // encoded as navigation data.
                var quote = await _replaceVehicleBehavior.GetQuote();
                SimpleNavigator.NavigateTo<ModifiedVehicleViewModel>(new PolicyNumberNavigationData { PolicyNumber = quote.PolicyNumber }.EncodeIntoDictionary());
            }
        }

        private Task NavigateNext()
        {
            // No behavior call is made here, so this view model does not store the unmodified
            // answer anywhere.
            SimpleNavigator.NavigateTo<AssumptionsViewModel>();
            return Task.CompletedTask;
        }
    }
}
