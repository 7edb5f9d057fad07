/*
 * Feeds a RecyclerView from display data by tagging each entry with a row kind: header, product
 * card or footer. UpdateData turns the incoming list into kind and data pairs. GetItemViewType
 * hands the kind to RecyclerView, OnCreateViewHolder inflates the matching layout, and
 * OnBindViewHolder casts the data to suit the holder it receives. Product cards that are not
 * loading have their grouped elements expanded into one flat list while they are tagged. Until
 * UpdateData runs the list is null and ItemCount is zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Cards;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Elements.Cards;
using Bellalin.Mobile.Presentation.Extensions;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;

namespace SolsaVia.Droid.Views.Products.Detail.GroupAccounts
{
    public class GroupAccountRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The lookup matches the exact runtime type, so a subclass of either header or footer type
        /// is not found here.
        /// </summary>
        private static readonly IDictionary<Type, ViewType> ViewTypeLookup = new Dictionary<Type, ViewType>
        {
                { typeof(GroupAccountHeaderDisplayData), ViewType.Header },
                { typeof(GroupAccountFooterDisplayData), ViewType.Footer }
        };

        /// <summary>
        /// GetItemViewType and OnBindViewHolder index this list directly, with no null or range
        /// check.
        /// </summary>
        private IList<Tuple<ViewType, BaseDisplayData>> _typedDisplayData;

        private readonly Context _context;
        public GroupAccountRecyclerViewAdapter(Context context)
        {
            _context = context;
        }

        public override int ItemCount => _typedDisplayData?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Dispatch goes by the holder's type, not by the stored kind, and a holder that
            // matches no case is left unbound.
            switch (holder)
            {
                case GroupAccountHeaderViewHolder headerViewHolder:
                    headerViewHolder.BindViewHolder((GroupAccountHeaderDisplayData)_typedDisplayData[position].Item2);
                    break;
                case BaseCardDisplayDataTemplateViewHolder productViewHolder:
                    productViewHolder.BindViewHolder((CardDisplayData)_typedDisplayData[position].Item2);
                    break;
                case GroupAccountFooterViewHolder footerViewHolder:
                    footerViewHolder.BindViewHolder((GroupAccountFooterDisplayData)_typedDisplayData[position].Item2);
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                    return new GroupAccountHeaderViewHolder(LayoutInflater.FromContext(_context).Inflate(Resource.Layout.group_account_header_row, parent, false));

                case ViewType.Product:
                    return new DisplayDataTemplateFinancialViewHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.view_financial_card, parent, false));

                case ViewType.Footer:
                    return new GroupAccountFooterViewHolder(LayoutInflater.FromContext(_context).Inflate(Resource.Layout.group_account_footer_row, parent, false));

                default:
                    // RecyclerView passes back the value GetItemViewType returned, so this is
                    // reached only if a number outside the enum is stored.
                    throw new ArgumentException($"Unhandled view type: {viewType}");
            }
        }

        public override int GetItemViewType(int position)
        {
            return (int)_typedDisplayData[position].Item1;
        }

        public void UpdateData(IList<BaseDisplayData> displayData)
        {
            // Every entry is re-tagged and the whole list is replaced. A null list makes Select
            // throw.
            _typedDisplayData = displayData.Select(entry => GetTypedDisplayDataEntry(entry)).ToList();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Only valid for an index already present; the entry is re-tagged so a card that has
        /// finished loading has its elements flattened.
        /// </summary>
        public void UpdateDataAtIndex(int index, CardDisplayData entry)
        {
            _typedDisplayData[index] = GetTypedDisplayDataEntry(entry);
            NotifyItemChanged(index);
        }

        private Tuple<ViewType, BaseDisplayData> GetTypedDisplayDataEntry(BaseDisplayData displayData)
        {
            // An entry becomes a product row only if it is not a header or footer and is a
            // CardDisplayData. Otherwise type is the lookup's value, or the
            // enum default, Header, when the lookup has no entry.
            var viewType = !ViewTypeLookup.TryGetValue(displayData.GetType(), out var type) && displayData is CardDisplayData
                ? ViewType.Product
                : type;

            // Product cards that are not loading have their element list flattened in place, which
            // changes the CardDisplayData the caller passed in.
            if (viewType == ViewType.Product && !((CardDisplayData)displayData).IsLoading)
            {
                var flattenElements = FlattenElements(((CardDisplayData)displayData).Elements);
                ((CardDisplayData)displayData).Elements = flattenElements;
            }

            return Tuple.Create(viewType, displayData);
        }

        /// <summary>
        /// Expands one level of grouping. Each ElementCardGroupViewModel is replaced by its own
        /// Elements in order, and other elements keep their place. For example, [A, Group(B, C), D]
        /// becomes [A, B, C, D], while a group nested inside a group stays as one element.
        /// </summary>
        private IList<ElementViewModel> FlattenElements(IList<ElementViewModel> elements)
        {
            var newList = new List<ElementViewModel>();

            foreach (var element in elements)
            {
                if (element is ElementCardGroupViewModel elementCardGroupViewModel)
                {
                    newList.AddRange(elementCardGroupViewModel.Elements);
                }
                else
                {
                    newList.Add(element);
                }
            }

            return newList;
        }

        /// <summary>
        /// These numeric values travel through RecyclerView as int view types. Header is 0, so it
        /// is also the kind given to unlisted types that are not cards.
        /// </summary>
        private enum ViewType
        {
            Header,
            Product,
            Footer
        }
    }
}
