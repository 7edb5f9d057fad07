/*
 * Hosts a pension snapshot walkthrough that a child view model drives, and reports analytics for
 * the buttons the user taps on each step. SetUp registers this class as the child's listener, then
 * starts the child with the secure policy number from navigation. The child calls back with the
 * current step when back, next, start or close is tapped. Each callback looks up the step's page
 * tag and reports it joined to the matching action tag. Steps without an entry in the lookup
 * report nothing.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions.Snapshot
{
    public class SnapshotViewModel : BaseSolsaViaViewModel, ISnapshotChildViewModelListener
    {
        public ISnapshotChildViewModel ChildViewModel { get; }

        /// <summary>
        /// Maps each of ten step types to a view model type and a page tag; the callbacks here read
        /// only the tag in Item2. It is a public instance field, so each SnapshotViewModel holds
        /// its own dictionary.
        /// </summary>
        public readonly IDictionary<SnapshotStepType, Tuple<Type, string>> ViewModelLookup = new Dictionary<SnapshotStepType, Tuple<Type, string>>
        {
            {
                SnapshotStepType.Welcome,
                new Tuple<Type, string>(typeof(SnapshotIntroductionViewModel),
                    SnapshotTags.WelcomePageTag)
            },
            {
                SnapshotStepType.FundValue,
                new Tuple<Type, string>(typeof(SnapshotOverviewViewModel),
                    SnapshotTags.FundValuePageTag)
            },
            {
                SnapshotStepType.Contributions,
                new Tuple<Type, string>(typeof(SnapshotContributionsViewModel),
                    SnapshotTags.ContributionsPageTag)
            },
            {
                SnapshotStepType.Funds,
                new Tuple<Type, string>(typeof(SnapshotFundsViewModel),
                    SnapshotTags.FundsPageTag)
            },
            {
                SnapshotStepType.Investments,
                new Tuple<Type, string>(typeof(SnapshotInvestmentsViewModel),
                    SnapshotTags.InvestmentsPageTag)
            },
            {
                SnapshotStepType.RetirementAge,
                new Tuple<Type, string>(typeof(SnapshotRetirementAgeViewModel),
                    SnapshotTags.RetirementAgePageTag)
            },
            {
                SnapshotStepType.RetirementFundPotential,
                new Tuple<Type, string>(typeof(SnapshotRetirementFundPotentialViewModel),
                    SnapshotTags.RetirementFundPotentialPageTag)
            },
            {
                SnapshotStepType.RetirementIncomePotential,
                new Tuple<Type, string>(typeof(SnapshotRetirementIncomePotentialViewModel),
                    SnapshotTags.RetirementIncomePotentialPageTag)
            },
            {
                SnapshotStepType.NextSteps,
                new Tuple<Type, string>(typeof(SnapshotAdviceViewModel),
                    SnapshotTags.AdvicePageTag)
            },
            {
                SnapshotStepType.ExploreMore,
                new Tuple<Type, string>(typeof(SnapshotExploreMoreViewModel),
                    SnapshotTags.ExploreMorePageTag)
            }
        };

        public SnapshotViewModel(IAnalyticsTracker analyticsTracker, ISnapshotChildViewModel childViewModel) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public void SetUp()
        {
            // The listener is assigned before the child's SetUp, so callbacks the child raises
            // from then on reach this class.
            ChildViewModel.Listener = this;
            var navigationData = GetNavigationContext<SecurePolicyNumberNavigationData>();

            // Passes the policy number taken from SecurePolicyNumberNavigationData, with null as
            // the second argument.
            ChildViewModel.SetUp(navigationData.SecurePolicyNumber, null);
        }

        public void OnBackTapped(SnapshotStepType currentStep)
        {
            if (ViewModelLookup.TryGetValue(currentStep, out var currentPageDetails))
            {
                // For example, tapping back on the FundValue step reports FundValuePageTag, then
                // "|", then BackActionTag.
                AnalyticsTracker.ReportUserAction(currentPageDetails.Item2 + "|" + SnapshotTags.BackActionTag);
            }
        }

        public void OnNextTapped(SnapshotStepType currentStep)
        {
            // Same pattern as OnBackTapped, with the next action tag.
            if (ViewModelLookup.TryGetValue(currentStep, out var currentPageDetails))
            {
                AnalyticsTracker.ReportUserAction(currentPageDetails.Item2 + "|" + SnapshotTags.NextActionTag);
            }
        }

        public void OnStartTapped(SnapshotStepType currentStep)
        {
            // Same pattern, with the start-now action tag; a step missing from the lookup sends no
            // event.
            if (ViewModelLookup.TryGetValue(currentStep, out var currentPageDetails))
            {
                AnalyticsTracker.ReportUserAction(currentPageDetails.Item2 + "|" + SnapshotTags.StartNowActionTag);
            }
        }

        public void OnCloseTapped(SnapshotStepType currentStep)
        {
            // Same pattern, with the close action tag; it only reports the tap and does not close
            // anything itself.
            if (ViewModelLookup.TryGetValue(currentStep, out var currentPageDetails))
            {
                AnalyticsTracker.ReportUserAction(currentPageDetails.Item2 + "|" + SnapshotTags.CloseActionTag);
            }
        }
    }
}
