/*
 * Shows the vehicles returned in a replace-vehicle quote and lets the user pick one before moving
 * on. Each time the view becomes visible, the quote is fetched through the background dispatcher.
 * The callback stores the policy number and vehicle list and builds one display row per vehicle in
 * the same order, so a row index is also an index into the vehicle list. A single vehicle is
 * selected automatically; with several, Next stays disabled until VehicleTapped picks one. Next
 * hands the chosen vehicle to the shared behavior before navigating, while the "not the right
 * vehicle" path passes only the policy number on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Models.DisplayData.ReplaceVehicle;
using SolsaVia.Core.StringResources;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.ConfirmVehicle
{
    public class ConfirmVehicleViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Position of this screen in the journey, passed to the shared progress calculator.
        /// </summary>
        private const int JourneyPageNumber = 4;
        private bool _isNextEnabled;
        private string _policyNumber;
        private IList<Vehicle> _returnedVehicles;
        private IList<ReplacementVehicleDisplayData> _vehicleDisplayDataItems;
        private Vehicle _selectedVehicle;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        public bool IsNextEnabled
        {
            get => _isNextEnabled;
            private set
            {
                _isNextEnabled = value;
                RaisePropertyChanged(() => IsNextEnabled);
            }
        }

        /// <summary>
        /// A new command object is built on every read of this property.
        /// </summary>
        public IAsyncCommand NextCommand => new NonMvvmCrossAsyncCommand(NavigateNext);

        public IAsyncCommand NotTheRightVehicleCommand => new NonMvvmCrossAsyncCommand(NotTheRightVehicle);

        public IList<ReplacementVehicleDisplayData> VehicleDisplayDataItems
        {
            get => _vehicleDisplayDataItems;
            private set
            {
                _vehicleDisplayDataItems = value;
                RaisePropertyChanged(() => VehicleDisplayDataItems);
            }
        }

        public ConfirmVehicleViewModel(IAnalyticsTracker analyticsTracker,
                                       IReplaceVehicleBehavior replaceVehicleBehavior,
                                       IBackgroundThreadDispatcher backgroundThreadDispatcher)
            : base(analyticsTracker)
        {
            _replaceVehicleBehavior = replaceVehicleBehavior;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags.ReplacementVehiclePageTag);
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Runs on every visibility, so returning to the screen fetches the quote again and
            // rebuilds the display rows.
            _backgroundThreadDispatcher.Dispatch(_replaceVehicleBehavior.GetQuote(), OnGetQuoteRetrieved);
        }

        private void OnGetQuoteRetrieved(ReplaceVehicleQuote quote)
        {
            _policyNumber = quote.PolicyNumber;
            _returnedVehicles = quote.ReturnedVehicles;
            // Rows are projected in list order, which is what lets VehicleTapped use one index for
            // both lists.
            VehicleDisplayDataItems = _returnedVehicles.Select(CreateVehicleDisplayData).ToList();
            // With zero vehicles nothing is selected and Next stays disabled; with exactly one,
            // the row and the vehicle are selected together so the user can continue without
            // tapping.
            if (VehicleDisplayDataItems.Count == 1)
            {
                VehicleDisplayDataItems.Single().IsSelected = true;
                _selectedVehicle = _returnedVehicles.Single();
                IsNextEnabled = true;
            }
        }

        /// <summary>
        /// Acts only when there are two or more rows, because a single row is already selected and
        /// zero rows leave nothing to pick. vehicleIndex must be a valid position in both lists.
        /// </summary>
        public void VehicleTapped(int vehicleIndex)
        {
            if (VehicleDisplayDataItems.Count > 1)
            {
                foreach (var item in VehicleDisplayDataItems)
                {
                    item.IsSelected = false;
                }

                _selectedVehicle = _returnedVehicles[vehicleIndex];
                VehicleDisplayDataItems[vehicleIndex].IsSelected = true;
                // The flags are changed on the existing items, and the list reference is
                // unchanged, so the property setter never runs; this raises the change
                // notification by hand instead.
                RaisePropertyChanged(nameof(VehicleDisplayDataItems));
                IsNextEnabled = true;
            }
        }

        /// <summary>
        /// Joins model and year with a space; for example, model "Estate" with year 2015 gives
        /// "Estate 2015".
        /// </summary>
        private ReplacementVehicleDisplayData CreateVehicleDisplayData(Vehicle vehicle) =>
            new ReplacementVehicleDisplayData
            {
                RegistrationNumber = vehicle.RegistrationNumber,
                Make = vehicle.Make,
                ModelAndYearOfManufacture = vehicle.Model + " " + vehicle.YearManufactured
            };

        private async Task NavigateNext()
        {
            // The update is awaited before navigating, so the next screen opens only after the
            // behavior has accepted the selection; if the call throws, no navigation happens.
            await _replaceVehicleBehavior.UpdateSelectedVehicle(_selectedVehicle);
            SimpleNavigator.NavigateTo<EnterValueViewModel>();
        }

        private Task NotTheRightVehicle()
        {
            // Only the policy number travels to the next screen, encoded as a navigation
            // dictionary.
            SimpleNavigator.NavigateTo<NotTheRightVehicleViewModel>(new PolicyNumberNavigationData { PolicyNumber = _policyNumber }.EncodeIntoDictionary());
            return Task.CompletedTask;
        }
    }
}
