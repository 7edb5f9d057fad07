/*
 * Builds the ordered list of snapshot pages for a pension policy from its snapshot report.
 * GetInitialStep gives the welcome page on its own, and GetJourneyForPolicy fetches the report
 * before GetCompleteJourney assembles the full sequence. Retirement pages are added only when the
 * report has the data they need. Each page is a SnapshotStep that pairs a view model type with its
 * analytics page tag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Pension;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Core.Behaviors.Pensions
{
    public class SnapshotJourneyBehavior : ISnapshotJourneyBehavior
    {
        private readonly IPensionSnapshotBehavior _pensionSnapshotBehavior;

        public SnapshotJourneyBehavior(IPensionSnapshotBehavior pensionSnapshotBehavior)
        {
            _pensionSnapshotBehavior = pensionSnapshotBehavior;
        }

        /// <summary>
        /// The same welcome step also opens the complete journey, so both entry points start on the
        /// same page.
        /// </summary>
        public SnapshotStep GetInitialStep() => new SnapshotStep(typeof(SnapshotIntroductionViewModel), SnapshotTags.WelcomePageTag);

        public async Task<IList<SnapshotStep>> GetJourneyForPolicy(string securePolicyNumber)
        {
            var cachedResult = await _pensionSnapshotBehavior.GetSnapshotReport(securePolicyNumber, true);

            // Only the nested Report is null-guarded here. A missing report makes the method
            // return null rather than an empty journey.
            var snapshotReport = cachedResult.ResultData.Report?.Report;

            return snapshotReport != null
                ? GetCompleteJourney(snapshotReport)
                : null;
        }

        /// <summary>
        /// There are three possible lengths. With a retirement age and projections the journey has
        /// 10 steps. With a retirement age but no projections it has 8. Without a retirement age it
        /// has 7.
        /// </summary>
        private IList<SnapshotStep> GetCompleteJourney(Report snapshotReport)
        {
            var journey = new List<SnapshotStep>
            {
                GetInitialStep(),
                new SnapshotStep(typeof(SnapshotOverviewViewModel), SnapshotTags.FundValuePageTag),
                new SnapshotStep(typeof(SnapshotContributionsViewModel), SnapshotTags.ContributionsPageTag),
                new SnapshotStep(typeof(SnapshotFundsViewModel), SnapshotTags.FundsPageTag),
                new SnapshotStep(typeof(SnapshotInvestmentsViewModel), SnapshotTags.InvestmentsPageTag)
            };

            // Without a retirement age, all retirement pages are skipped, including the projection
            // pages.
            if (snapshotReport.BasicInformation.RetirementAge != null)
            {
                AddRetirementProjection(snapshotReport, journey);
            }

            // Advice and explore-more are added after any retirement pages, so they always close
            // the journey.
            journey.Add(new SnapshotStep(typeof(SnapshotAdviceViewModel), SnapshotTags.AdvicePageTag));
            journey.Add(new SnapshotStep(typeof(SnapshotExploreMoreViewModel), SnapshotTags.ExploreMorePageTag));

            return journey;
        }

        private void AddRetirementProjection(Report snapshotReport, IList<SnapshotStep> journey)
        {
            journey.Add(new SnapshotStep(typeof(SnapshotRetirementAgeViewModel), SnapshotTags.RetirementAgePageTag));

            // The fund and income potential pages both need projection data, so they are added
            // together or not at all.
            if (snapshotReport.Projections != null)
            {
                journey.Add(new SnapshotStep(typeof(SnapshotRetirementFundPotentialViewModel), SnapshotTags.RetirementFundPotentialPageTag));
                journey.Add(new SnapshotStep(typeof(SnapshotRetirementIncomePotentialViewModel), SnapshotTags.RetirementIncomePotentialPageTag));
            }
        }
    }

    /// <summary>
    /// The page tag is optional and defaults to null when not given.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class SnapshotStep
    {
        public Type ViewModelType { get; }
        public string PageTag { get; }

        public SnapshotStep(Type viewModelType, string pageTag = null)
        {
            ViewModelType = viewModelType;
            PageTag = pageTag;
        }
    }
}
