/*
 * Turns a mixed list of display data into RecyclerView rows, one view type per kind of item.
 * UpdateData drops nulls and kinds TypeOf does not know, so every stored item maps to one of the
 * five view types. OnCreateViewHolder builds a plain view for that type, and OnBindViewHolder
 * casts the item to the kind its holder takes. Document and link rows keep their bound item and
 * run its command when clicked.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Cards.ViewHolders;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Documents;
using Bellalin.Mobile.Views.Droid.Mvx.DisplayData;

namespace Bellalin.Mobile.Views.Droid.Mvx.Documents
{
    /// <summary>
    /// The rows of a documents list: section titles, documents (a tap runs the item's
    /// DisplayDataTappedCommand: opens it), the links to future and previous years' documents,
    /// messages with a link (e.g. to the documents online), spacers between sections and dividers. Rows are built in code; kinds it does not know are
    /// left out.
    /// </summary>
    public class DocumentsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type ids; TypeOf returns -1 for kinds that have no row.
        /// </summary>
        private const int HeaderType = 0;
        private const int TappableType = 1;
        private const int SpacerType = 2;
        private const int DividerType = 3;
        private const int MessageWithLinkType = 4;

        private readonly Context _context;
        /// <summary>
        /// Items hands out this list itself rather than a copy.
        /// </summary>
        private readonly List<BaseDisplayData> _items = new List<BaseDisplayData>();

        public DocumentsAdapter(Context context)
        {
            _context = context;
        }

        public IList<BaseDisplayData> Items => _items;

        public override int ItemCount => _items.Count;

        public void UpdateData(IList<BaseDisplayData> displayData)
        {
            // The list is cleared first, so null input leaves the adapter empty.
            _items.Clear();
            if (displayData != null)
                _items.AddRange(displayData.Where(d => d != null && TypeOf(d) >= 0));
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position) => TypeOf(_items[position]);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case HeaderType:
                    // A bare TextView with no named title view inside, so the header holder falls
                    // back to the item view itself and writes the title there.
                    return new ListSectionHeaderViewHolder(new TextView(_context));
                case SpacerType:
                    // Spacer rows take no data: OnBindViewHolder has no case for them.
                    return new SpacerViewHolder(new View(_context) { Id = View.GenerateViewId() });
                case DividerType:
                    // The holder finds no named line in a bare view, so the line it pads is this
                    // view itself.
                    return new DisplayDataDividerViewHolder(new View(_context));
                case MessageWithLinkType:
                    return new DisplayDataMessageWithLinkViewHolder(_context);
                // TappableType lands here as a clickable TextView.
                default:
                    return new DocumentRowViewHolder(new TextView(_context) { Clickable = true });
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = _items[position];
            // Each holder was created for the view type TypeOf gives this same item, so each cast
            // matches the item's kind; spacer holders match no case and stay as built.
            switch (holder)
            {
                case ListSectionHeaderViewHolder header:
                    header.BindViewHolder((ListSectionHeaderDisplayData)item);
                    break;
                case DisplayDataDividerViewHolder divider:
                    divider.BindViewHolder((DividerDisplayData)item);
                    break;
                case DocumentRowViewHolder row:
                    row.BindViewHolder((BaseTappableDisplayData)item);
                    break;
                case DisplayDataMessageWithLinkViewHolder message:
                    message.BindViewHolder((MessageWithLinkDisplayData)item);
                    break;
            }
        }

        /// <summary>
        /// All four document and link kinds share one view type and one holder.
        /// </summary>
        private static int TypeOf(BaseDisplayData item)
        {
            switch (item)
            {
                case ListSectionHeaderDisplayData _:
                    return HeaderType;
                case DocumentsSectionSpacerDisplayData _:
                    return SpacerType;
                case DividerDisplayData _:
                    return DividerType;
                case MessageWithLinkDisplayData _:
                    return MessageWithLinkType;
                case DocumentItemDisplayData _:
                case PreviousYearDocumentItemDisplayData _:
                case FutureDocumentsDisplayData _:
                case ViewAllDocumentsDisplayData _:
                    return TappableType;
                default:
                    return -1;
            }
        }

        /// <summary>The title of a document or link row, running its command when tapped.</summary>
        private sealed class DocumentRowViewHolder : BaseViewHolder<BaseTappableDisplayData>
        {
            private BaseTappableDisplayData _item;

            public DocumentRowViewHolder(View itemView) : base(itemView)
            {
                // Subscribed once per holder, and _item is read at click time, so a recycled
                // holder runs the command of the row it shows now.
                itemView.Click += (sender, e) => _item?.DisplayDataTappedCommand?.ExecuteAsync();
            }

            public override void BindViewHolder(BaseTappableDisplayData dataSource)
            {
                _item = dataSource;
                ((TextView)ItemView).Text = TitleOf(dataSource);
                // A row without a command is disabled, so it does not take clicks.
                ItemView.Enabled = dataSource?.DisplayDataTappedCommand != null;
            }

            /// <summary>
            /// Each of the four kinds has its own Title property; any other item shows no text.
            /// </summary>
            private static string TitleOf(BaseTappableDisplayData item)
            {
                switch (item)
                {
                    case DocumentItemDisplayData document:
                        return document.Title;
                    case PreviousYearDocumentItemDisplayData previous:
                        return previous.Title;
                    case FutureDocumentsDisplayData future:
                        return future.Title;
                    case ViewAllDocumentsDisplayData all:
                        return all.Title;
                    default:
                        return null;
                }
            }
        }

        private sealed class SpacerViewHolder : RecyclerView.ViewHolder
        {
            public SpacerViewHolder(View itemView) : base(itemView)
            {
            }
        }
    }
}
