/*
 * Runs each bus event through a one-slot semaphore, then switches on the event's runtime type to
 * refresh part of the dashboard's section collection. Product events rebuild cards through the
 * product factory and hand them to PutCard, which updates the card with the same tag in place or
 * inserts it by tier. Message events rebuild the header and the highest priority message sections
 * through section factories resolved by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Applies a bus event to the dashboard's sections. Product cards are found in the Products
    /// section by their Tag (the policy's or account's secure number) and rebuilt from the stored
    /// customer; the header and the highest priority message are rebuilt when messages arrive.
    /// An event of any other type changes nothing.
    /// </summary>
    public class HomeDisplayDataEventCoordinator : IHomeDisplayDataEventCoordinator
    {
        private readonly IProductDisplayDataFactory _productDisplayDataFactory;
        /// <summary>
        /// Used only to get the high priority proposition mapper when a snapshot list is compiled.
        /// </summary>
        private readonly IDisplayDataMapperFactory _displayDataMapperFactory;
        /// <summary>
        /// Section factories are resolved from this by registration name on each refresh rather
        /// than injected.
        /// </summary>
        private readonly ILazyResolver _lazyResolver;

        public HomeDisplayDataEventCoordinator(IProductDisplayDataFactory productDisplayDataFactory,
                                               IDisplayDataMapperFactory displayDataMapperFactory,
                                               ILazyResolver lazyResolver)
        {
            _productDisplayDataFactory = productDisplayDataFactory;
            _displayDataMapperFactory = displayDataMapperFactory;
            _lazyResolver = lazyResolver;
        }

        /// <summary>
        /// Events arrive from the syncs on several threads; a card is found by its tag and then
        /// replaced by index, so the updates run one at a time.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim _updates = new System.Threading.SemaphoreSlim(1, 1);

        public async Task PerformCollectionUpdatesForEvent<TEvent>(IDisplayDataSectionCollection collection, TEvent busEvent)
        {
            // Null arguments return before the semaphore is taken, so they never wait behind other
            // updates.
            if (collection == null || busEvent == null)
            {
                return;
            }

            // ConfigureAwait(false) means the updates may continue on a thread pool thread rather
            // than in the caller's context.
            await _updates.WaitAsync().ConfigureAwait(false);
            try
            {
                await PerformUpdates(collection, busEvent).ConfigureAwait(false);
            }
            finally
            {
                // Released in finally, so an update that throws still lets the next waiting event
                // run.
                _updates.Release();
            }
        }

        private async Task PerformUpdates<TEvent>(IDisplayDataSectionCollection collection, TEvent busEvent)
        {
            // The switch tests the runtime type, so a subclass of a listed event also takes that
            // case.
            switch (busEvent)
            {
                case ProductRetrievalSuccessEvent productRetrieved:
                    // A success event without a Product gives a null tag, which RefreshProductCard
                    // ignores.
                    RefreshProductCard(collection, productRetrieved.Product?.SecurePolicyNumber);
                    break;
                case ProductRetrievalAbortedEvent productAborted:
                    RefreshProductCard(collection, productAborted.SecurePolicyNumber);
                    break;
                case PlatformAccountRetrievalSuccessEvent _:
                case PlatformAccountRetrievalFailedEvent _:
                    // Success and failure are treated alike: every workplace card the factory now
                    // returns is put again.
                    RefreshWorkplaceCards(collection);
                    break;
                case PhotoVerificationStatusChangedEvent _:
                    // A verified identity can unlock locked policies: every card is rebuilt.
                    RefreshAllProductCards(collection);
                    break;
                case CustomerMessagesRetrievalSuccessEvent _:
                    // RefreshHeader has no try/catch, so if it throws, the highest priority
                    // message is not refreshed and the exception reaches the caller.
                    await RefreshHeader(collection);
                    await RefreshHighestPriorityMessage(collection);
                    break;
                case PensionSnapshotListCompiledEvent _:
                    await AddHighPriorityCard(collection, HighPriorityDisplayDataType.Snapshot);
                    break;
            }
        }

        /// <summary>
        /// The first Products section wins; the result is -1 when there is none, which every caller
        /// treats as nothing to do.
        /// </summary>
        private static int ProductsSectionIndex(IDisplayDataSectionCollection collection)
            => collection.Sections.ToList().FindIndex(s => s.SectionType == DisplayDataSectionType.Products);

        private void RefreshProductCard(IDisplayDataSectionCollection collection, string tag)
        {
            int sectionIndex = ProductsSectionIndex(collection);
            if (sectionIndex < 0 || string.IsNullOrEmpty(tag))
            {
                return;
            }

            var card = _productDisplayDataFactory.GetDisplayData(tag);
            // A null card leaves any existing card with that tag unchanged.
            if (card == null)
            {
                return;
            }

            PutCard(collection, sectionIndex, tag, card);
        }

        private void RefreshWorkplaceCards(IDisplayDataSectionCollection collection)
        {
            int sectionIndex = ProductsSectionIndex(collection);
            if (sectionIndex < 0)
            {
                return;
            }

            // A null list is treated as empty; each card is placed under its own Tag.
            foreach (var card in _productDisplayDataFactory.GetWorkplaceDisplayData() ?? new List<CardDisplayData>())
            {
                PutCard(collection, sectionIndex, card.Tag, card);
            }
        }

        private void RefreshAllProductCards(IDisplayDataSectionCollection collection)
        {
            int sectionIndex = ProductsSectionIndex(collection);
            if (sectionIndex < 0)
            {
                return;
            }

            // Tags are copied first so the loop does not enumerate items that PutCard replaces;
            // items that are not cards, and cards without a tag, are skipped.
            var tags = collection.Sections[sectionIndex].Items.OfType<CardDisplayData>()
                                 .Select(i => i.Tag)
                                 .Where(t => !string.IsNullOrEmpty(t))
                                 .ToList();
            foreach (var tag in tags)
            {
                var card = _productDisplayDataFactory.GetDisplayData(tag);
                if (card != null)
                {
                    PutCard(collection, sectionIndex, tag, card);
                }
            }
        }

        /// <summary>
        /// Replaces the card with that tag, or adds the card at the end of its tier when the
        /// section has none yet.
        /// </summary>
        private static void PutCard(IDisplayDataSectionCollection collection, int sectionIndex, string tag, BaseDisplayData card)
        {
            var items = collection.Sections[sectionIndex].Items.ToList();
            // A null tag never matches, so a card with a null tag is always added, never replaced.
            int itemIndex = tag == null ? -1 : items.FindIndex(i => i.Tag == tag);
            if (itemIndex >= 0)
            {
                collection.Update(sectionIndex, itemIndex, card, true);
                return;
            }

            // Example: tiers [1, 1, 2, 3] and a card of tier 2 give index 3, so the card goes
            // after the existing tier 2 and before the tier 3.
            int insertAt = items.FindIndex(i => i.Tier.CompareTo(card.Tier) > 0);
            // A result of -1 means no item has a higher tier, so the card is appended at
            // items.Count.
            collection.Add(sectionIndex, insertAt >= 0 ? insertAt : items.Count, card, true);
        }

        private async Task AddHighPriorityCard(IDisplayDataSectionCollection collection, HighPriorityDisplayDataType type)
        {
            int sectionIndex = ProductsSectionIndex(collection);
            if (sectionIndex < 0)
            {
                return;
            }

            var mapper = _displayDataMapperFactory.GetHighPriorityPropositionDisplayDataMapper(type);
            // If there is no mapper for the type, or the mapper gives a null card, the section is
            // left as it is.
            var card = mapper == null ? null : await mapper.GetDisplayData();
            if (card != null)
            {
                // Placing the card by its own Tag lets a later compiled event replace it rather
                // than add a second one, unless the tag is null.
                PutCard(collection, sectionIndex, card.Tag, card);
            }
        }

        private async Task RefreshHeader(IDisplayDataSectionCollection collection)
        {
            int sectionIndex = collection.Sections.ToList().FindIndex(s => s.SectionType == DisplayDataSectionType.Header);
            if (sectionIndex < 0)
            {
                return;
            }

            var factory = _lazyResolver.Resolve<IDisplaySectionFactory>(nameof(HeaderSectionFactory));
            // Only the first section built is used; a null or empty result keeps the current
            // header.
            var header = (await factory.CreateSection())?.FirstOrDefault();
            if (header != null)
            {
                collection.Update(sectionIndex, header, true);
            }
        }

        private async Task RefreshHighestPriorityMessage(IDisplayDataSectionCollection collection)
        {
            var factory = _lazyResolver.Resolve<IDisplaySectionFactory>(nameof(CustomerMessageHighestPrioritySectionFactory));
            IList<DisplayDataSection> sections;
            // A failing factory is logged and its exception swallowed, so the message section
            // stays as it was and the event still completes.
            try
            {
                sections = await factory.CreateSection();
            }
            catch (System.Exception e)
            {
                Logger.Log("The highest priority message could not be shown", e);
                return;
            }

            var newSection = sections?.FirstOrDefault();
            // The current message section is the first one holding any
            // CommunicationCenterMessageDisplayData item; it is not found by section type.
            int existingIndex = collection.Sections.ToList()
                                          .FindIndex(s => s.Items.Any(i => i is CommunicationCenterMessageDisplayData));
            // Existing and new: replaced in place. Existing only: removed. New only: inserted by
            // priority. Neither: nothing changes.
            if (existingIndex >= 0)
            {
                if (newSection != null)
                {
                    collection.Update(existingIndex, newSection, true);
                }
                else
                {
                    collection.Remove(existingIndex, true);
                }
            }
            else if (newSection != null)
            {
                // Example: priorities [0, 2, 5] and a new section of priority 2 give index 2,
                // after the existing 2; -1 becomes Sections.Count, which appends it.
                int insertAt = collection.Sections.ToList().FindIndex(s => s.Priority.CompareTo(newSection.Priority) > 0);
                collection.Add(insertAt >= 0 ? insertAt : collection.Sections.Count, newSection, true);
            }
        }
    }
}
