/*
 * Builds the async commands for the change-retirement-age journey. Each command is bound when it
 * is created to the policy number, and for help also the secure policy number, that it later
 * navigates with. Exit shows a Yes/No alert whose Yes action runs the same navigation the close
 * command performs at once, back to YourRetirementAgeViewModel. Help and continue push the help
 * and success screens. Every private handler works through the navigator or popup presenter and
 * returns a completed task without awaiting anything.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Core.ViewModels.Support;
using System.Threading.Tasks;

namespace SolsaVia.Core.Commands.Pensions
{
    public class ChangeRetirementAgeCommandCreator : IChangeRetirementAgeCommandCreator
    {
        private readonly IChangeRetirementAgeResources _changeRetirementAgeResources;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly ISimplePopupPresenter _simplePopupPresenter;
        private readonly ICommonCtaResources _commonCtaResources;

        public ChangeRetirementAgeCommandCreator(IChangeRetirementAgeResources changeRetirementAgeResources, ISimpleNavigator simpleNavigator,
            ISimplePopupPresenter simplePopupPresenter, ICommonCtaResources commonCtaResources)
        {
            _changeRetirementAgeResources = changeRetirementAgeResources;
            _simpleNavigator = simpleNavigator;
            _simplePopupPresenter = simplePopupPresenter;
            _commonCtaResources = commonCtaResources;
        }

        /// <summary>
        /// The policy number is captured in the closure, so the command always exits for the policy
        /// given here, not for one supplied when it runs.
        /// </summary>
        public IAsyncCommand CreateExitCommand(string policyNumber)
        {
            return new NonMvvmCrossAsyncCommand(() => ExitConfirmation(policyNumber));
        }

        /// <summary>
        /// Both numbers are fixed when the command is created and are passed to the help screen as
        /// navigation data.
        /// </summary>
        public IAsyncCommand<string> CreateNeedHelpCommand(string policyNumber, string securePolicyNumber)
        {
            return new NonMvvmCrossAsyncCommand<string>((s) => PerformNeedHelp(policyNumber, securePolicyNumber));
        }

        public IAsyncCommand<string> CreateContinueCommand(string policyNumber)
        {
            return new NonMvvmCrossAsyncCommand<string>((s) => PerformContinue(policyNumber));
        }
        /// <summary>
        /// Unlike CreateExitCommand, this navigates back at once, with no confirmation alert.
        /// </summary>
        public IAsyncCommand CreateCloseCommand(string policyNumber)
        {
            return new NonMvvmCrossAsyncCommand(() => PerformExit(policyNumber));
        }

        /// <summary>
        /// Returns as soon as the alert is shown. Leaving happens only if the user picks Yes, whose
        /// command calls PerformExit with the same policy number. The No label is paired with a
        /// null command.
        /// </summary>
        private Task ExitConfirmation(string policyNumber)
        {
            AlertViewModel alertViewModel = new AlertViewModel
            {
                Title = _changeRetirementAgeResources.ExitConfirmationTitle,
                Message = _changeRetirementAgeResources.ExitConfirmationText,
                PositiveAction = new System.Tuple<string, IAsyncCommand>
                    (_commonCtaResources.Yes, new NonMvvmCrossAsyncCommand(() => PerformExit(policyNumber))),
                NegativeAction = new System.Tuple<string, IAsyncCommand>(_commonCtaResources.No, null)
            };
            _simplePopupPresenter.ShowAlert(alertViewModel);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends only the policy number; the secure policy number that the help screen receives is
        /// not included here.
        /// </summary>
        private Task PerformExit(string policyNumber)
        {
            _simpleNavigator.NavigateBackToOrNew<YourRetirementAgeViewModel>(
                   new PolicyNumberNavigationData
                   {
                       PolicyNumber = policyNumber
                   }.EncodeIntoDictionary());
            return Task.CompletedTask;
        }

        private Task PerformNeedHelp(string policyNumber, string securePolicyNumber)
        {
            var navigationParameter =  new PolicyNumberNavigationData
            {
                PolicyNumber = policyNumber,
                SecurePolicyNumber = securePolicyNumber
            }.EncodeIntoDictionary();

            _simpleNavigator.NavigateTo<HelpPensionRetirementAgeViewModel>(navigationParameter);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Continue leads to the success screen and carries only the policy number.
        /// </summary>
        private Task PerformContinue(string policyNumber)
        {
            var navigationParameter = new PolicyNumberNavigationData
            {
                PolicyNumber = policyNumber
            }.EncodeIntoDictionary();

            _simpleNavigator.NavigateTo<YourRetirementAgeMakeAChangeSuccessViewModel>(navigationParameter);

            return Task.CompletedTask;
        }
    }
}
