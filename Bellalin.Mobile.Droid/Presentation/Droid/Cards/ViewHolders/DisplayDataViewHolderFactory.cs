using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Presentation.Droid.Cards.ViewHolders
{
    /// <summary>
    /// Makes the rows of display data lists (dashboard cards, offer pages): one view type per kind
    /// of item, a loading card being a kind of its own. The built-in rows show headers, section
    /// headers, messages, dividers, cards of elements, switches; Register adds or replaces the
    /// row of a kind (matched by the item's type or its nearest registered base type); anything
    /// else gets the generic row.
    /// </summary>
    public class DisplayDataViewHolderFactory
    {
        private const string LoadingCardKey = "loading-card";

        private readonly Dictionary<Type, Func<Context, RecyclerView.ViewHolder>> _creators = new Dictionary<Type, Func<Context, RecyclerView.ViewHolder>>();
        private readonly List<object> _viewTypes = new List<object>();

        public DisplayDataViewHolderFactory()
        {
            Register<HeaderDisplayData>(context => new DisplayDataHeaderViewHolder(context));
            Register<ListSectionHeaderDisplayData>(context => new DisplayDataSectionHeaderViewHolder(context));
            Register<MessageDisplayData>(context => new DisplayDataMessageViewHolder(context));
            Register<MessageWithLinkDisplayData>(context => new DisplayDataMessageWithLinkViewHolder(context));
            Register<DividerDisplayData>(context => new DisplayDataDividerRowViewHolder(context));
            Register<CardDisplayData>(context => new DisplayDataCardViewHolder(context));
            Register<InputSwitchDisplayData>(context => new DisplayDataInputSwitchViewHolder(context));
        }

        /// <summary>
        /// The row for items of type TDisplayData (and its subtypes without a row of their own).
        /// The holder must implement IDisplayDataViewHolder (or BaseViewHolder of the item type).
        /// </summary>
        public void Register<TDisplayData>(Func<Context, RecyclerView.ViewHolder> creator) where TDisplayData : BaseDisplayData
        {
            _creators[typeof(TDisplayData)] = creator ?? throw new ArgumentNullException(nameof(creator));
        }

        public int GetItemViewType(BaseDisplayData displayData)
        {
            object key = displayData is CardDisplayData card && card.IsLoading
                ? LoadingCardKey
                : (object)RowType(displayData?.GetType());
            var index = _viewTypes.IndexOf(key);
            if (index < 0)
            {
                _viewTypes.Add(key);
                index = _viewTypes.Count - 1;
            }

            return index;
        }

        public RecyclerView.ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = parent.Context;
            var key = viewType >= 0 && viewType < _viewTypes.Count ? _viewTypes[viewType] : null;
            if (LoadingCardKey.Equals(key))
            {
                return new DisplayDataSkeletonCardViewHolder(context);
            }

            return key is Type type && type != typeof(BaseDisplayData) && _creators.TryGetValue(type, out var creator)
                ? creator(context)
                : new DisplayDataGenericViewHolder(context);
        }

        public void BindViewHolder(RecyclerView.ViewHolder holder, BaseDisplayData displayData)
        {
            if (holder is IDisplayDataViewHolder displayDataHolder)
            {
                displayDataHolder.Bind(displayData);
                return;
            }

            // An app holder (BaseViewHolder<TheItemType>): BindViewHolder(item).
            var bind = holder.GetType().GetMethods().FirstOrDefault(m => m.Name == nameof(BaseViewHolder<object>.BindViewHolder)
                                                                         && m.GetParameters().Length == 1
                                                                         && m.GetParameters()[0].ParameterType.IsInstanceOfType(displayData));
            bind?.Invoke(holder, new object[] { displayData });
        }

        private Type RowType(Type type)
        {
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                if (_creators.ContainsKey(current))
                {
                    return current;
                }
            }

            return typeof(BaseDisplayData);
        }
    }

    /// <summary>
    /// Base of the adapters of display data lists: holds the items in order and makes their rows
    /// with a DisplayDataViewHolderFactory.
    /// </summary>
    public abstract class DisplayDataRecyclerViewAdapter : RecyclerView.Adapter
    {
        private IList<BaseDisplayData> _items = new List<BaseDisplayData>();

        protected DisplayDataRecyclerViewAdapter(Context context, DisplayDataViewHolderFactory factory = null)
        {
            Context = context;
            Factory = factory ?? new DisplayDataViewHolderFactory();
        }

        public Context Context { get; }

        public DisplayDataViewHolderFactory Factory { get; }

        public IList<BaseDisplayData> Items => _items;

        public override int ItemCount => _items.Count;

        /// <summary>
        /// Replaces the items (nulls dropped) without notifying the list.
        /// </summary>
        protected void SetItems(IEnumerable<BaseDisplayData> items)
        {
            _items = items?.Where(i => i != null).ToList() ?? new List<BaseDisplayData>();
        }

        public override int GetItemViewType(int position) => Factory.GetItemViewType(_items[position]);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = Factory.CreateViewHolder(parent, viewType);
            OnViewHolderCreated(holder);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) => Factory.BindViewHolder(holder, _items[position]);

        protected virtual void OnViewHolderCreated(RecyclerView.ViewHolder holder)
        {
        }
    }
}
