/*
 * Fetches the high-priority messages through the orchestrator, using a query from the query
 * factory, and picks the one with the latest Created value. It then maps that message to display
 * data through a mapper resolved lazily. The result holds at most one Fixed section with tier 900.
 * The list stays empty when no message is returned or the mapper gives null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The section showing the customer's highest priority message on the dashboard: the newest
    /// stored high-priority message, right under the header; no section when there is none.
    /// </summary>
    public class CustomerMessageHighestPrioritySectionFactory : IDisplaySectionFactory
    {
        /// <summary>
        /// Priority tier of the section; where it sits among other sections depends on their tiers.
        /// </summary>
        private const int MessageSectionTier = 900;

        private readonly IMessagesRepositoryOrchestrator _messagesRepositoryOrchestrator;
        private readonly IMessagesQueryFactory _messagesQueryFactory;
        private readonly ILazyResolver _lazyResolver;

        public CustomerMessageHighestPrioritySectionFactory(IMessagesRepositoryOrchestrator messagesRepositoryOrchestrator,
                                                            IMessagesQueryFactory messagesQueryFactory,
                                                            ILazyResolver lazyResolver)
        {
            _messagesRepositoryOrchestrator = messagesRepositoryOrchestrator;
            _messagesQueryFactory = messagesQueryFactory;
            _lazyResolver = lazyResolver;
        }

        public async Task<IList<DisplayDataSection>> CreateSection()
        {
            IList<DisplayDataSection> sections = new List<DisplayDataSection>();

            var messages = await _messagesRepositoryOrchestrator.GetMessages(_messagesQueryFactory.GetHighPriorityMessages());
            // A null result and an empty list both give null. OrderByDescending is stable, so
            // among messages with equal Created values, the first one returned wins.
            var newest = messages?.OrderByDescending(m => m.Created).FirstOrDefault();
            if (newest != null)
            {
                // The mapper is only needed when there is a message to show.
                var mapper = _lazyResolver.Resolve<ICommunicationCenterMessageDisplayDataMapper>();
                var displayData = mapper.GetDisplayData(newest);
                // A message the mapper cannot show gives no section instead of an empty card.
                if (displayData != null)
                {
                    sections.Add(new DisplayDataSection(DisplayDataSectionType.Fixed,
                        new List<BaseDisplayData> { displayData }, new DisplayDataPriority { Tier = MessageSectionTier }));
                }
            }

            // The result is always a list and never null; it is empty when nothing is shown.
            return sections;
        }
    }
}
