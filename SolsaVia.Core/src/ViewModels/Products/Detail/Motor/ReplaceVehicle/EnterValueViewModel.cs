/*
 * Runs the journey step where the user picks a vehicle value from five fixed options or types one
 * in. Tapping one of the first four options stores that option's title as the value and enables
 * Next at once. The fifth option switches to manual input and disables Next until some text is
 * typed. Next runs ShouldPerformNavigation, which checks any typed value against the 35000
 * threshold and passes the chosen string to IReplaceVehicleBehavior. Only after that does
 * NavigateNext move on to VehicleModificationsViewModel. A rejected typed value shows a Retry
 * alert that clears the input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.Models.DisplayData.ReplaceVehicle;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.Base;
using ReplaceVehicleTags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class EnterValueViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Fifth page of the journey, so JourneyProgress works out to 0.5.
        /// </summary>
        private const int JourneyPageNumber = 5;
        /// <summary>
        /// Typed values below this threshold fail validation in ShouldPerformNavigation, while
        /// 35000 itself passes.
        /// </summary>
        private const int MaximumValue = 35000;

        private bool _isManualInputRequired;
        private bool _isNextEnabled;
        /// <summary>
        /// Title of the last tapped preset option, kept with any currency symbol and separators; it
        /// is not cleared when the user switches to manual input.
        /// </summary>
        private string _vehicleValue;
        /// <summary>
        /// Text typed in manual-input mode, used instead of _vehicleValue while
        /// IsManualInputRequired is set.
        /// </summary>
        private string _valueEntered;

        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;

        public IList<EnterValueDisplayDataItem> EnterValueDisplayDataItems { get; }
        public IAsyncCommand NextCommand => new NonMvvmCrossAsyncCommand(NavigateNext);

        public string ValueEntered
        {
            get => _valueEntered;
            set
            {
                // Next availability is updated before the new text is stored and raised, so any
                // text that passes this check enables Next without further validation.
                IsNextEnabled = value.IsNotNullOrWhitespace();
                SetProperty(ref _valueEntered, value);
            }
        }

        public bool IsNextEnabled
        {
            get => _isNextEnabled;
            private set
            {
                _isNextEnabled = value;
                RaisePropertyChanged(() => IsNextEnabled);
            }
        }

        public bool IsManualInputRequired
        {
            get => _isManualInputRequired;
            private set
            {
                _isManualInputRequired = value;
                RaisePropertyChanged(() => IsManualInputRequired);
            }
        }

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        public EnterValueViewModel(IAnalyticsTracker analyticsTracker, IReplaceVehicleBehavior replaceVehicleBehavior)
            : base(analyticsTracker)
        {
            _replaceVehicleBehavior = replaceVehicleBehavior;
            // The items are built once here, and their order fixes the indices that the selection
            // callbacks pass back.
            EnterValueDisplayDataItems = CreateDisplayDataItems();
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.EnterValuePageTag);
        }

        private IList<EnterValueDisplayDataItem> CreateDisplayDataItems()
        {
            // Indices 0 to 3 pick a preset value and index 4 switches to free entry. Every item
            // starts unselected, so Next stays disabled until one is tapped.
            return new List<EnterValueDisplayDataItem>
            {
                CreateEnterValueDisplayDataItem(StringResources.ReplaceVehicleStrings.EnterValueOptionOne, () => ItemSelected(0), false),
                CreateEnterValueDisplayDataItem(StringResources.ReplaceVehicleStrings.EnterValueOptionTwo, () => ItemSelected(1), false),
                CreateEnterValueDisplayDataItem(StringResources.ReplaceVehicleStrings.EnterValueOptionThree, () => ItemSelected(2), false),
                CreateEnterValueDisplayDataItem(StringResources.ReplaceVehicleStrings.EnterValueOptionFour, () => ItemSelected(3), false),
                CreateEnterValueDisplayDataItem(StringResources.ReplaceVehicleStrings.EnterValueOptionFive, () => RequireManualInput(4), false)
            };
        }

        private EnterValueDisplayDataItem CreateEnterValueDisplayDataItem(string title, Action itemSelected, bool isSelected = false)
        {
            return new EnterValueDisplayDataItem
            {
                Title = title,
                IsSelected = isSelected,
                ItemSelected = itemSelected,
                Tag = title.Replace("£", string.Empty).Replace(",", string.Empty)
            };
        }

        private void ItemSelected(int itemIndex)
        {
            UpdateDisplayDataItemSelectedState(itemIndex);

            // The displayed title, not the stripped Tag, becomes the value sent onward.
            _vehicleValue = EnterValueDisplayDataItems[itemIndex].Title;
            IsNextEnabled = true;
            // Leaving manual mode makes ShouldPerformNavigation use this title and skip the
            // threshold check; any ValueEntered typed earlier is kept but ignored.
            IsManualInputRequired = false;
        }

        private void UpdateDisplayDataItemSelectedState(int itemIndex)
        {
            // Re-tapping the already selected item skips the loop. Otherwise exactly one item ends
            // up selected: tapping index 2 while 0 is selected sets item 0 false and item 2 true.
            if (EnterValueDisplayDataItems[itemIndex].IsSelected == false)
            {
                for (var i = 0; i < EnterValueDisplayDataItems.Count; i++)
                {
                    EnterValueDisplayDataItems[i].IsSelected = i == itemIndex;
                }
            }

            // Raised even when nothing changed, so the view refreshes the list on every tap.
            RaisePropertyChanged(() => EnterValueDisplayDataItems);
        }

        private void RequireManualInput(int itemIndex)
        {
            UpdateDisplayDataItemSelectedState(itemIndex);
            // Next stays off until the ValueEntered setter enables it; a preset title stored
            // earlier stays in _vehicleValue but is not used while this flag is set.
            IsManualInputRequired = true;
            IsNextEnabled = false;
        }

        private async Task NavigateNext()
        {
            // Navigation happens only after the behavior has been updated and validation has
            // passed.
            var shouldNavigate = await ShouldPerformNavigation();

            if (shouldNavigate)
            {
                SimpleNavigator.NavigateTo<VehicleModificationsViewModel>();
            }
        }

        private async Task<bool> ShouldPerformNavigation()
        {
            var validNavigation = true;
            var valueString = _vehicleValue;

            if (IsManualInputRequired)
            {
                // In manual mode the typed text replaces the preset title, whether or not it
                // passes the checks below.
                valueString = ValueEntered;

                // The blank check runs first and short-circuits before parsing. NumberStyles.Any
                // with the current culture accepts currency symbols, separators and decimals, so
                // under en-GB "£40,000" parses to 40000 and passes, while "20000" fails and raises
                // the alert.
                if (ValueEntered.IsNullOrWhitespace() || !decimal.TryParse(ValueEntered, NumberStyles.Any, CultureInfo.CurrentCulture, out var enteredValue) || enteredValue < MaximumValue)
                {
                    validNavigation = false;
                    ShowInputValueTooLowAlert();
                }
            }

            // Awaited whichever way validation went, so the behavior receives the raw string even
            // for a rejected typed value. An exception here skips both the return and the
            // navigation.
            await _replaceVehicleBehavior.UpdateVehicleValue(valueString);

            return validNavigation;
        }

        private void ShowInputValueTooLowAlert()
        {
            var neutralAction = new Tuple<string, IAsyncCommand>(SolsaVia.Core.StringResources.CommonStrings.Retry, new NonMvvmCrossAsyncCommand(OnInputTooLowErrorRetryTapped));
            // Only a neutral Retry action is supplied; the title and the positive and negative
            // actions are null.
            var alert = CreateAlert(null, SolsaVia.Core.StringResources.ReplaceVehicleStrings.EnterValueAlertText, null, null, neutralAction);

            SimplePopupPresenter.ShowAlert(alert);
        }

        private Task OnInputTooLowErrorRetryTapped()
        {
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.EnterValueValueTooLowAlertRetryTapped);

            // Assigning through the property runs the ValueEntered setter, which recomputes
            // IsNextEnabled for the empty input.
            ValueEntered = string.Empty;
            return Task.CompletedTask;
        }

        private AlertViewModel CreateAlert(string title, string message, Tuple<string, IAsyncCommand> positiveAction = null, Tuple<string, IAsyncCommand> negativeAction = null, Tuple<string, IAsyncCommand> neutralAction = null)
        {
            return new AlertViewModel
            {
                Title = title,
                Message = message,
                PositiveAction = positiveAction,
                NegativeAction = negativeAction,
                NeutralAction = neutralAction
            };
        }
    }
}
