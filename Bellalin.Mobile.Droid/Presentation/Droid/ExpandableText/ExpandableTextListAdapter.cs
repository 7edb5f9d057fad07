/*
 * Flattens the sections once, in the constructor, into one list of rows whose index is the group
 * position, so section headers and questions are all groups. The list view asks for groups and
 * children by that position. Its expand and collapse calls keep a set of open positions, which
 * drives the one-open-answer rule and each question's IsExpanded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.ExpandableText;
using Bellalin.Mobile.Presentation.Models;

namespace Bellalin.Mobile.Presentation.Droid.ExpandableText
{
    /// <summary>
    /// Shows titled sections of expandable texts (e.g. FAQs) in an ExpandableListView: each
    /// section title is a group without children, each question a group whose one child is its
    /// answer (with its links tappable). Expanding a question marks its view model expanded and
    /// runs its TitleClicked; with a collapse callback, the other open questions are collapsed
    /// first so one answer shows at a time.
    /// </summary>
    public class ExpandableTextListAdapter : BaseExpandableListAdapter
    {
        private readonly Context _context;
        private readonly Action<int> _collapseGroup;
        /// <summary>
        /// Never changed after the constructor, so positions and ids stay valid for the adapter's
        /// life.
        /// </summary>
        private readonly List<Row> _groups = new List<Row>();
        /// <summary>
        /// Positions currently open, as reported through OnGroupExpanded and OnGroupCollapsed.
        /// </summary>
        private readonly HashSet<int> _expanded = new HashSet<int>();

        public ExpandableTextListAdapter(Context context, IList<ExpandableTextSectionViewModel> sections, Action<int> collapseGroup)
        {
            _context = context;
            _collapseGroup = collapseGroup;

            // A section titled X with two questions, then an untitled section with one, gives four
            // groups: header X at 0 and the questions at 1, 2 and 3.
            foreach (var section in sections ?? new List<ExpandableTextSectionViewModel>())
            {
                if (section == null)
                {
                    continue;
                }

                // An untitled section adds no header, so its questions follow the previous
                // section's directly.
                if (!string.IsNullOrEmpty(section.Title))
                {
                    _groups.Add(new Row(section.Title, null));
                }

                foreach (var item in section.ExpandableTextItems ?? new List<ExpandableTextViewModel>())
                {
                    if (item != null)
                    {
                        _groups.Add(new Row(item.Title, item));
                    }
                }
            }
        }

        public override int GroupCount => _groups.Count;

        /// <summary>
        /// The ids are the positions, which stay stable only because the row list never changes.
        /// </summary>
        public override bool HasStableIds => true;

        public override int GroupTypeCount => 2;

        /// <summary>
        /// Type 0 is a header and 1 a question, so a recycled group view is only reused for the
        /// same kind of row.
        /// </summary>
        public override int GetGroupType(int groupPosition) => _groups[groupPosition].Item == null ? 0 : 1;

        /// <summary>
        /// The view model of the question at the group position (null for a section title).
        /// </summary>
        public ExpandableTextViewModel GetItem(int groupPosition) => _groups[groupPosition].Item;

        public override int GetChildrenCount(int groupPosition) => _groups[groupPosition].Item == null ? 0 : 1;

        public override Java.Lang.Object GetGroup(int groupPosition) => new Java.Lang.String(_groups[groupPosition].Title ?? string.Empty);

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition) => new Java.Lang.String(_groups[groupPosition].Item?.Detail ?? string.Empty);

        public override long GetGroupId(int groupPosition) => groupPosition;

        /// <summary>
        /// Each question has exactly one child, so this id is always 0.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition) => childPosition;

        public override bool IsChildSelectable(int groupPosition, int childPosition) => true;

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var row = _groups[groupPosition];
            var label = convertView as TextView ?? new TextView(_context);
            // Headers are bold and questions normal; Selected follows the expanded state so that
            // state-based styling can mark an open question.
            label.SetTextAndFont(row.Title, row.Item == null ? FontStyle.Bold : FontStyle.Normal);
            label.Selected = isExpanded;
            return label;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var item = _groups[groupPosition].Item;
            // The answer label is made new on each call, with the answer's links made tappable by
            // their commands.
            var label = new TextView(_context);
            label.SetUpMultiClickableTextView(item?.Detail, item?.LinksWithCommands?.ToList(), null);
            return label;
        }

        public override void OnGroupExpanded(int groupPosition)
        {
            base.OnGroupExpanded(groupPosition);

            if (_collapseGroup != null)
            {
                // The set is copied first, because if the callback collapses the group in the list
                // view, OnGroupCollapsed removes it from the set during this loop. With 2 open and
                // 5 being expanded, the callback gets 2.
                foreach (var other in _expanded.Where(g => g != groupPosition).ToList())
                {
                    _collapseGroup(other);
                }
            }

            _expanded.Add(groupPosition);
            var item = _groups[groupPosition].Item;
            if (item != null)
            {
                item.IsExpanded = true;
                // TitleClicked runs on each expand, after IsExpanded is set; a collapse only
                // clears IsExpanded.
                item.TitleClicked?.Invoke();
            }
        }

        public override void OnGroupCollapsed(int groupPosition)
        {
            base.OnGroupCollapsed(groupPosition);

            _expanded.Remove(groupPosition);
            var item = _groups[groupPosition].Item;
            if (item != null)
            {
                item.IsExpanded = false;
            }
        }

        private sealed class Row
        {
            public Row(string title, ExpandableTextViewModel item)
            {
                Title = title;
                Item = item;
            }

            public string Title { get; }

            public ExpandableTextViewModel Item { get; }
        }
    }
}
