/*
 * Feeds a vertical quote summary list with four kinds of row: header, section header, title and
 * value, and divider. SetUp tags each display item with its row kind. GetItemViewType hands that
 * tag to the RecyclerView, which passes it back to OnCreateViewHolder to inflate the matching
 * cell. OnBindViewHolder then casts the item at that position to the data type its holder expects.
 * SetUp only swaps the list, so the caller must call a notify method afterwards.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.Views.Droid.Mvx.DisplayData;

namespace SolsaVia.Droid.Views.Explore
{
    public class NewBusinessQuoteSummaryAdapter : RecyclerView.Adapter
    {
        private readonly Context _context;
        /// <summary>
        /// The enum value is the int view type: Header 0, SectionHeader 1, TitleValue 2, Divider 3.
        /// </summary>
        private enum ViewType { Header, SectionHeader, TitleValue, Divider }
        public override int ItemCount => _typedDisplayData.Count;

        /// <summary>
        /// Each entry pairs an item's row kind with the item itself. The list starts empty, so
        /// ItemCount is 0 before SetUp.
        /// </summary>
        private IList<Tuple<ViewType, BaseDisplayData>> _typedDisplayData = new List<Tuple<ViewType, BaseDisplayData>>();

        public NewBusinessQuoteSummaryAdapter(
            Context context)
        {
            _context = context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(
            ViewGroup parent,
            int viewType)
        {
            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    // Passing the parent with false gives the cell the parent's layout parameters
                    // without attaching it, since the RecyclerView adds the cell itself.
                    var headerView = LayoutInflater.From(_context).Inflate(Resource.Layout.cell_quote_summary_header, parent, false);
                    return new NewBusinessQuoteSummaryHeaderViewHolder(headerView);
                case ViewType.SectionHeader:
                    var sectionHeaderView = LayoutInflater.From(_context).Inflate(Resource.Layout.cell_quote_summary_list_section_header, parent, false);
                    return new ListSectionHeaderViewHolder(sectionHeaderView);
                case ViewType.TitleValue:
                    var titleValueView = LayoutInflater.From(_context).Inflate(Resource.Layout.cell_quote_summary_title_value, parent, false);
                    return new NewBusinessQuoteSummaryTitleValueViewHolder(titleValueView);
                case ViewType.Divider:
                    var dividerView = LayoutInflater.From(_context).Inflate(Resource.Layout.cell_divider_quote_summary, parent, false);
                    return new DisplayDataDividerViewHolder(dividerView);
                default:
                    throw new ArgumentException("Unexpected view type encountered.");
            }
        }

        public override void OnBindViewHolder(
            RecyclerView.ViewHolder holder,
            int position)
        {
            var source = _typedDisplayData[position].Item2;

            // The holder was created for the view type of this same position, so casting source to
            // that holder's data type matches the tag set in SetUp.
            switch (holder)
            {
                case NewBusinessQuoteSummaryHeaderViewHolder viewHolder:
                    viewHolder.BindViewHolder((NewBusinessQuoteSummaryHeaderDisplayData)source);
                    break;
                case ListSectionHeaderViewHolder viewHolder:
                    viewHolder.BindViewHolder((ListSectionHeaderDisplayData)source);
                    break;
                case NewBusinessQuoteSummaryTitleValueViewHolder viewHolder:
                    viewHolder.BindViewHolder((NewBusinessQuoteTitleValueDisplayData)source);
                    break;
                case DisplayDataDividerViewHolder viewHolder:
                    viewHolder.BindViewHolder((DividerDisplayData)source);
                    break;
            }
        }

        public override int GetItemViewType(int position)
        {
            // For example, an item tagged TitleValue returns 2, and OnCreateViewHolder(2) inflates
            // the title and value cell.
            return (int)_typedDisplayData[position].Item1;
        }

        public void SetUp(IList<BaseDisplayData> displayData)
        {
            var displayDataTypes = new List<Tuple<ViewType, BaseDisplayData>>();

            // A null list makes this foreach throw. Items that match none of the four cases are
            // left out, so positions and ItemCount cover only recognized items.
            foreach (var item in displayData)
            {
                switch (item)
                {
                    case NewBusinessQuoteSummaryHeaderDisplayData _:
                        displayDataTypes.Add(new Tuple<ViewType, BaseDisplayData>(ViewType.Header, item));
                        break;
                    case ListSectionHeaderDisplayData _:
                        displayDataTypes.Add(new Tuple<ViewType, BaseDisplayData>(ViewType.SectionHeader, item));
                        break;
                    case NewBusinessQuoteTitleValueDisplayData _:
                        displayDataTypes.Add(new Tuple<ViewType, BaseDisplayData>(ViewType.TitleValue, item));
                        break;
                    case DividerDisplayData _:
                        displayDataTypes.Add(new Tuple<ViewType, BaseDisplayData>(ViewType.Divider, item));
                        break;
                }
            }

            // The list is built aside and swapped in whole, so the adapter never holds a partly
            // filled list.
            _typedDisplayData = displayDataTypes;
        }
    }
}
