using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    /// <summary>
    /// The snapshot journey: which of its ten steps is shown (CurrentStep) and the buttons under
    /// the page: Start on the welcome step, then Back and Next, and Back and Close on the last
    /// step. SetUp keeps the policy under review in the SnapshotSession the pages read: the one
    /// given, else (opened from Home) the first whose snapshot was found this session. Each tap is
    /// told to the Listener before the step changes; closing leaves the journey.
    /// </summary>
    public class SnapshotChildViewModel : ElementSectionsChildViewModel, ISnapshotChildViewModel, ISnapshotStepProvider
    {
        public const string ButtonsSectionKey = "SnapshotButtons";

        private readonly IBasicRepository<SnapshotSession> _sessionRepository;
        private readonly ISimpleNavigator _navigator;
        private readonly IPensionSnapshotBehavior _snapshotBehavior;
        private SnapshotStepType _currentStep;

        public SnapshotChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, ISimpleNavigator navigator, IPensionSnapshotBehavior snapshotBehavior)
        {
            _sessionRepository = sessionRepository;
            _navigator = navigator;
            _snapshotBehavior = snapshotBehavior;
            CloseAction = new NonMvvmCrossCommand(() => Close());
        }

        public ISnapshotChildViewModelListener Listener { get; set; }

        public ICommand CloseAction { get; }

        public SnapshotStepType CurrentStep
        {
            get => _currentStep;
            private set
            {
                SetProperty(ref _currentStep, value);
                ElementSections = new List<ElementSectionViewModel> { CreateSection(ButtonsSectionKey, Buttons()) };
            }
        }

        public void SetUp(string securePolicyNumber, SnapshotStepType? startStep)
        {
            securePolicyNumber = securePolicyNumber
                ?? _snapshotBehavior.GetSnapshotEligiblePolicies().GetAwaiter().GetResult()?.PoliciesEligibleForSnapshot?.FirstOrDefault();
            _sessionRepository.Update(new SnapshotSession { SecurePolicyNumber = securePolicyNumber }).GetAwaiter().GetResult();
            CurrentStep = startStep ?? SnapshotStepType.Welcome;
        }

        private ElementViewModel[] Buttons()
        {
            if (_currentStep == SnapshotStepType.Welcome)
            {
                return new ElementViewModel[] { CreateAction(CommonStrings.Start, () => Move(1, step => Listener?.OnStartTapped(step)), "Start") };
            }

            var back = CreateAction(PensionScreenStrings.SnapshotBack, () => Move(-1, step => Listener?.OnBackTapped(step)), "Back", CallToActionStyleType.Tertiary);
            return _currentStep == SnapshotStepType.ExploreMore
                ? new ElementViewModel[] { back, CreateAction(CommonStrings.Close, Close, "Close") }
                : new ElementViewModel[] { CreateAction(CommonStrings.Next, () => Move(1, step => Listener?.OnNextTapped(step)), "Next"), back };
        }

        private Task Move(int by, System.Action<SnapshotStepType> report)
        {
            report(_currentStep);
            CurrentStep = _currentStep + by;
            return Task.CompletedTask;
        }

        private Task Close()
        {
            Listener?.OnCloseTapped(_currentStep);
            return _navigator.Pop();
        }
    }
}
