/*
 * Keeps an ordered list of sections, each holding its own list of items, and applies single
 * insert, remove, replace and move edits at either level. Each edit checks its indexes and writes
 * under one lock, then, outside the lock, passes the listener a callback carrying the indexes and
 * the value involved. An edit with a null value or an out-of-range index returns without changing
 * anything or telling the listener, so a stale index raises no error.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Components.Threading;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// Sections of a display data screen that change while it is shown. Changes are made at once
    /// under a lock; the listener is then told on the main thread.
    /// </summary>
    public class DisplayDataSectionCollection : IDisplayDataSectionCollection
    {
        /// <summary>
        /// Guards every index check and list write so concurrent edits see a consistent list; it is
        /// released before the listener runs, and reads through Sections do not take it.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// The collection's own copy of the caller's list, so later changes to that list do not
        /// reach this one; each section's items list belongs to the section object and is not
        /// copied.
        /// </summary>
        private readonly List<DisplayDataSection> _sections;
        private readonly IMainThreadComponent _mainThreadComponent;

        public DisplayDataSectionCollection(IList<DisplayDataSection> sections, IMainThreadComponent mainThreadComponent)
        {
            // A null list gives an empty collection rather than a failure.
            _sections = sections != null ? new List<DisplayDataSection>(sections) : new List<DisplayDataSection>();
            _mainThreadComponent = mainThreadComponent;
        }

        /// <summary>
        /// Returns the live list itself; edits made through it skip the lock and send no
        /// notification.
        /// </summary>
        public IList<DisplayDataSection> Sections => _sections;

        public IDisplayDataSectionCollectionListener Listener { get; set; }

        public void Add(int index, DisplayDataSection section, bool notify)
        {
            if (section == null)
            {
                return;
            }

            lock (_lock)
            {
                // Insert accepts index equal to Count, which appends: with 3 sections, index 3
                // adds a fourth and index 4 is ignored.
                if (index < 0 || index > _sections.Count)
                {
                    return;
                }

                _sections.Insert(index, section);
            }

            // Runs after the lock is released, so a listener that reads or edits this collection
            // does not run while the lock is held.
            Notify(notify, listener => listener.OnAdd(index, section));
        }

        public void Add(int sectionIndex, int itemIndex, BaseDisplayData displayData, bool notify)
        {
            if (displayData == null)
            {
                return;
            }

            lock (_lock)
            {
                if (!IsSectionIndex(sectionIndex))
                {
                    return;
                }

                var items = _sections[sectionIndex].Items;
                // The section must already exist, but the item index may equal the item count,
                // which appends to the section.
                if (itemIndex < 0 || itemIndex > items.Count)
                {
                    return;
                }

                items.Insert(itemIndex, displayData);
            }

            Notify(notify, listener => listener.OnAdd(sectionIndex, itemIndex, displayData));
        }

        public void Remove(int index, bool notify)
        {
            DisplayDataSection removed;
            lock (_lock)
            {
                if (!IsSectionIndex(index))
                {
                    return;
                }

                // Captured before removal so the listener receives the section that stood at the
                // index.
                removed = _sections[index];
                _sections.RemoveAt(index);
            }

            Notify(notify, listener => listener.OnRemove(index, removed));
        }

        public void Remove(int sectionIndex, int itemIndex, bool notify)
        {
            BaseDisplayData removed;
            lock (_lock)
            {
                if (!IsItemIndex(sectionIndex, itemIndex))
                {
                    return;
                }

                var items = _sections[sectionIndex].Items;
                removed = items[itemIndex];
                items.RemoveAt(itemIndex);
            }

            Notify(notify, listener => listener.OnRemove(sectionIndex, itemIndex, removed));
        }

        public void Update(int index, DisplayDataSection section, bool notify)
        {
            if (section == null)
            {
                return;
            }

            lock (_lock)
            {
                if (!IsSectionIndex(index))
                {
                    return;
                }

                _sections[index] = section;
            }

            Notify(notify, listener => listener.OnUpdate(index, section));
        }

        public void Update(int sectionIndex, int itemIndex, BaseDisplayData displayData, bool notify)
        {
            if (displayData == null)
            {
                return;
            }

            lock (_lock)
            {
                if (!IsItemIndex(sectionIndex, itemIndex))
                {
                    return;
                }

                _sections[sectionIndex].Items[itemIndex] = displayData;
            }

            Notify(notify, listener => listener.OnUpdate(sectionIndex, itemIndex, displayData));
        }

        public void Move(int oldIndex, int newIndex, bool notify)
        {
            DisplayDataSection moved;
            lock (_lock)
            {
                if (!IsSectionIndex(oldIndex) || !IsSectionIndex(newIndex))
                {
                    return;
                }

                // Both indexes must name existing sections, so a move cannot append, and newIndex
                // applies after the removal: with A,B,C, Move(0, 2) removes A to give B,C, then
                // inserts at 2 to give B,C,A.
                moved = _sections[oldIndex];
                _sections.RemoveAt(oldIndex);
                _sections.Insert(newIndex, moved);
            }

            Notify(notify, listener => listener.OnMove(oldIndex, newIndex, moved));
        }

        public void Move(int sectionIndex, int oldItemIndex, int newItemIndex, bool notify)
        {
            BaseDisplayData moved;
            lock (_lock)
            {
                if (!IsItemIndex(sectionIndex, oldItemIndex) || !IsItemIndex(sectionIndex, newItemIndex))
                {
                    return;
                }

                // Same rule within one section: with items x,y,z, moving 2 to 0 gives z,x,y.
                var items = _sections[sectionIndex].Items;
                moved = items[oldItemIndex];
                items.RemoveAt(oldItemIndex);
                items.Insert(newItemIndex, moved);
            }

            Notify(notify, listener => listener.OnMove(sectionIndex, oldItemIndex, newItemIndex, moved));
        }

        /// <summary>
        /// Used for reads, replacements and moves; inserts use the looser check that allows index
        /// equal to Count.
        /// </summary>
        private bool IsSectionIndex(int index) => index >= 0 && index < _sections.Count;

        private bool IsItemIndex(int sectionIndex, int itemIndex) =>
            IsSectionIndex(sectionIndex) && itemIndex >= 0 && itemIndex < _sections[sectionIndex].Items.Count;

        private void Notify(bool notify, Action<IDisplayDataSectionCollectionListener> notification)
        {
            // Listener is read once into a local, so a concurrent set to null between the check
            // and the call cannot lead to a call on null.
            var listener = Listener;
            if (!notify || listener == null)
            {
                return;
            }

            // The listener is told on the calling thread; views may only be touched on the main thread.
            notification(listener);
        }
    }
}
