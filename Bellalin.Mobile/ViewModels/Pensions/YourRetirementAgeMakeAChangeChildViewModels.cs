/*
 * Holds the two child view models of the retirement age change journey, and both build their
 * element sections from the pension service's retirement age result. The form's SetUp must be
 * awaited before the form is shown. It stores the policy number and both commands, loads the
 * current age and range, then builds the section. Submit parses the new age and asks the service
 * to make the change. It runs the continue command only when no error comes back; otherwise it
 * sets an error on the input. The success view model reloads the saved age and date synchronously
 * in SetUp. Both view models raise UserEvent before running a command.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    /// <summary>
    /// The form of the retirement age change: the age selected now, the new age (a whole number,
    /// which the insurer checks against the allowed range) and the call for help. The change is
    /// made on the insurer's servers before the continue command runs.
    /// </summary>
    public class YourRetirementAgeMakeAChangeChildViewModel : ElementSectionsChildViewModel, IYourRetirementAgeMakeAChangeChildViewModel
    {
        /// <summary>
        /// Submit compares this API error code against the service's error to choose the range
        /// message over the general failure text.
        /// </summary>
        private const string OutOfRangeCode = "RetirementAgeOutOfRange";

        private readonly IPensionService _pensionService;
        private string _policyNumber;
        private IAsyncCommand<string> _continueCommand;
        private IAsyncCommand<string> _needHelpCommand;
        /// <summary>
        /// Holds the result loaded in SetUp, or null when the service gave no data. When it is
        /// null, the range line is dropped and a refusal falls back to the general failure text.
        /// </summary>
        private RetirementCaveatsResult _current;
        private ElementTextInputViewModel _newAge;

        public YourRetirementAgeMakeAChangeChildViewModel(IPensionService pensionService)
        {
            _pensionService = pensionService;
        }

        public event EventHandler<YourRetirementAgeMakeAChangeEventArgs> UserEvent;

        public async Task SetUp(string policyNumber, IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand)
        {
            _policyNumber = policyNumber;
            _continueCommand = continueCommand;
            _needHelpCommand = needHelpCommand;
            // The result data may be null, and every later use of _current checks for that.
            _current = (await _pensionService.GetRetirementAge(policyNumber)).ResultData;
            _newAge = new ElementTextInputViewModel(PensionPlanningStrings.NewRetirementAge) { DataContext = "NewRetirementAge" };

            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("ChangeRetirementAge",
                    new ElementTextViewModel(_current?.RetirementAge == null
                        ? PensionPlanningStrings.RetirementAgeUnavailable
                        : string.Format(PensionPlanningStrings.CurrentRetirementAgeFormat, _current.RetirementAge), ElementTextStyle.Body),
                    _current == null ? null : new ElementTextViewModel(string.Format(PensionPlanningStrings.RetirementAgeRangeFormat, _current.MinimumRetirementAge, _current.MaximumRetirementAge), ElementTextStyle.Body),
                    _newAge,
                    CreateAction(PensionPlanningStrings.ConfirmRetirementAge, Submit, "Submit"),
                    CreateAction(PensionPlanningStrings.RetirementAgeNeedHelp, NeedHelp, "CallUs", CallToActionStyleType.Link))
            };
        }

        private async Task Submit()
        {
            // The Submit event fires on every tap, before the input is checked, so it also counts
            // attempts that fail validation.
            UserEvent?.Invoke(this, new YourRetirementAgeMakeAChangeEventArgs(YourRetirementAgeMakeAChangeEventType.Submit));
            // Clearing the old error first means a retry shows only this attempt's error, or none
            // when the change succeeds.
            _newAge.ErrorText = null;
            // Trims surrounding whitespace, and null text fails to parse. For example, " 67 "
            // gives 67, while "" or "67.5" sets the required-age error and returns without calling
            // the service.
            if (!int.TryParse(_newAge.Text?.Trim(), out var age))
            {
                _newAge.ErrorText = PensionPlanningStrings.RetirementAgeRequired;
                return;
            }

            // No range check is made here; the service decides whether the age is allowed.
            var result = await _pensionService.ChangeRetirementAge(_policyNumber, age);
            if (result.Error == null)
            {
                // The continue command receives the age as text, so 67 becomes "67".
                await _continueCommand.ExecuteAsync(age.ToString());
            }
            else if ((result.Error as IApiError)?.Code == OutOfRangeCode && _current != null)
            {
                // Used only when the code matches and the range is known. For example, with a
                // minimum of 55 and a maximum of 75, the message is formatted with 55 and 75.
                _newAge.ErrorText = string.Format(PensionPlanningStrings.RetirementAgeOutOfRangeFormat, _current.MinimumRetirementAge, _current.MaximumRetirementAge);
            }
            else
            {
                // Covers any other error, and an out-of-range refusal when no range was loaded.
                _newAge.ErrorText = PensionPlanningStrings.RetirementAgeChangeFailed;
            }
        }

        private Task NeedHelp()
        {
            // The event is raised first; the help command then gets the policy number stored by
            // SetUp.
            UserEvent?.Invoke(this, new YourRetirementAgeMakeAChangeEventArgs(YourRetirementAgeMakeAChangeEventType.CallUs));
            return _needHelpCommand.ExecuteAsync(_policyNumber);
        }
    }

    /// <summary>
    /// The confirmation of a retirement age change: the age and date the insurer now holds, and
    /// the button that closes the journey.
    /// </summary>
    public class YourRetirementAgeMakeAChangeSuccessChildViewModel : ElementSectionsChildViewModel, IYourRetirementAgeMakeAChangeSuccessChildViewModel
    {
        private readonly IPensionService _pensionService;

        public YourRetirementAgeMakeAChangeSuccessChildViewModel(IPensionService pensionService)
        {
            _pensionService = pensionService;
        }

        public event EventHandler<YourRetirementAgeMakeAChangeSuccessEventArgs> UserEvent;

        public void SetUp(string policyNumber, IAsyncCommand closeCommand)
        {
            // Blocks the calling thread until the service answers, because SetUp is synchronous.
            // The age and date lines are passed as null when the result or that field is missing.
            var saved = _pensionService.GetRetirementAge(policyNumber).GetAwaiter().GetResult().ResultData;
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("RetirementAgeChanged",
                    new ElementTextViewModel(PensionPlanningStrings.RetirementAgeChangedTitle, ElementTextStyle.Heading1),
                    saved?.RetirementAge == null ? null : new ElementTextViewModel(string.Format(PensionPlanningStrings.CurrentRetirementAgeFormat, saved.RetirementAge), ElementTextStyle.Body),
                    saved?.RetirementDate == null ? null : new ElementTextViewModel(string.Format(PensionPlanningStrings.RetirementDateFormat, saved.RetirementDate.Value.ToString("d MMMM yyyy")), ElementTextStyle.Body),
                    CreateAction(PensionPlanningStrings.Done, () =>
                    {
                        // The close event is raised before the close command runs.
                        UserEvent?.Invoke(this, new YourRetirementAgeMakeAChangeSuccessEventArgs(YourRetirementAgeMakeAChangeSuccessEventType.CloseTapped));
                        return closeCommand.ExecuteAsync();
                    }, "Close"))
            };
        }
    }
}
