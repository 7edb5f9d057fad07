/*
 * Lets the user pick the date a vehicle change takes effect, within a range running from today to
 * just over a month ahead. SetUp fills in the range and the default date, and the view reports
 * through ValidChangeDateCommand whether the chosen date is valid, which drives the Next button.
 * Next stores the date in the behavior as a short date string, then opens VehicleLookupViewModel.
 */
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class DateOfChangeViewModel : BaseSolsaViaViewModel
    {
        private const int JourneyPageNumber = 2;
        /// <summary>
        /// The number of whole days added to today for MaxDate, before the hour part is added.
        /// </summary>
        private const int MaxDaysInFuture = 32;

        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;

        public bool NextButtonEnabled { get; private set; }
        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);
        public ICommand ValidChangeDateCommand => new NonMvvmCrossCommand<bool>(ValidChangeDateSelected);
        public IAsyncCommand NextCommand => new NonMvvmCrossAsyncCommand(NavigateNext);
        public DateTime DateOfChange { get; set; }
        public DateTime MinDate { get; private set; }
        public DateTime MaxDate { get; private set; }

        public DateOfChangeViewModel(
            IAnalyticsTracker analyticsTracker,
            IDateTimeProvider dateTimeProvider,
            IReplaceVehicleBehavior replaceVehicleBehavior)
            : base(analyticsTracker)
        {
            _dateTimeProvider = dateTimeProvider;
            _replaceVehicleBehavior = replaceVehicleBehavior;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.DateOfChangePageTag);
        }

        /// <summary>
        /// Until this runs, MinDate, MaxDate and DateOfChange hold default(DateTime) and Next is
        /// disabled. No change notice is raised here, so it needs to run before the view binds.
        /// </summary>
        public void SetUp()
        {
            var currentDate = _dateTimeProvider.CurrentDateTimeLocal();
            MinDate = currentDate.Date;
            // For example, with the local time at 14:25, MinDate is today at 00:00 and MaxDate is
            // today plus 32 days at 14:00, because minutes are dropped.
            MaxDate = currentDate.Date.Add(new TimeSpan(MaxDaysInFuture, currentDate.Hour, 0, 0));
            DateOfChange = MinDate;
            NextButtonEnabled = true;
        }

        private void ValidChangeDateSelected(bool validDateOfChange)
        {
            NextButtonEnabled = validDateOfChange;
            // NextButtonEnabled is an auto-property, so the view is only updated by this explicit
            // notice.
            RaisePropertyChanged(nameof(NextButtonEnabled));
        }

        private async Task NavigateNext()
        {
            // The date is sent as a string in the same short format that ChangesConfirmedViewModel
            // parses, and the time of day is lost.
            await _replaceVehicleBehavior.UpdateDateOfChange(DateOfChange
                .ToString(DateTimeValueConverterStrings.ShortDateFormatString));

            SimpleNavigator.NavigateTo<VehicleLookupViewModel>();
        }
    }
}
