/*
 * Puts the proposition display data into one PopularProducts section at a fixed tier, or returns
 * an empty list when there is none. The work is synchronous, so the result is an already completed
 * task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The "popular products" section of the dashboard, tier 150; no section when there are no
    /// propositions.
    /// </summary>
    public class PropositionSectionFactory : IDisplaySectionFactory
    {
        /// <summary>
        /// Tier placed in the section's DisplayDataPriority.
        /// </summary>
        private const int PropositionSectionTier = 150;

        private readonly IPropositionDisplayDataFactory _propositionDisplayDataFactory;

        public PropositionSectionFactory(IPropositionDisplayDataFactory propositionDisplayDataFactory)
        {
            _propositionDisplayDataFactory = propositionDisplayDataFactory;
        }

        public Task<IList<DisplayDataSection>> CreateSection()
        {
            var propositions = _propositionDisplayDataFactory.GetDisplayData();
            IList<DisplayDataSection> sections = new List<DisplayDataSection>();
            // A null result and an empty result both give an empty list, not null.
            if (propositions != null && propositions.Any())
            {
                sections.Add(new DisplayDataSection(DisplayDataSectionType.PopularProducts,
                    propositions, new DisplayDataPriority { Tier = PropositionSectionTier }));
            }

            return Task.FromResult(sections);
        }
    }
}
