using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Messages;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The greeting section at the top of the dashboard, placed by the header's own tier.
    /// </summary>
    public class HeaderSectionFactory : IDisplaySectionFactory
    {
        private readonly IHeaderDisplayDataMapper _headerDisplayDataMapper;
        private readonly IMessagesRepositoryOrchestrator _messagesRepositoryOrchestrator;

        public HeaderSectionFactory(IHeaderDisplayDataMapper headerDisplayDataMapper, IMessagesRepositoryOrchestrator messagesRepositoryOrchestrator)
        {
            _headerDisplayDataMapper = headerDisplayDataMapper;
            _messagesRepositoryOrchestrator = messagesRepositoryOrchestrator;
        }

        public async Task<IList<DisplayDataSection>> CreateSection()
        {
            // Whether the subtitle says there are new messages comes from the message store.
            var unreadMessages = await _messagesRepositoryOrchestrator.GetMessages(message => !message.IsRead);
            var header = _headerDisplayDataMapper.GetDisplayData(unreadMessages != null && unreadMessages.Any());

            return new List<DisplayDataSection>
            {
                new DisplayDataSection(DisplayDataSectionType.Header, new List<BaseDisplayData> { header }, header.Tier)
            };
        }
    }
}
