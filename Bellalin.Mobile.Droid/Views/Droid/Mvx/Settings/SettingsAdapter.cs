using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx.Settings;

namespace Bellalin.Mobile.Views.Droid.Mvx.Settings
{
    /// <summary>
    /// The rows of a settings list: one tappable row per settings item (its DisplayText; a tap goes
    /// to the tap handler with the item), then the additional info text when there is one. The rows
    /// are element view models (TypedItems, also read by SettingsItemDecoration) drawn by the
    /// element view holder factory.
    /// </summary>
    public class SettingsAdapter : RecyclerView.Adapter
    {
        private readonly Context _context;
        private readonly Action<BaseSettingsItem> _onItemTapped;
        private readonly ElementViewHolderFactory _viewHolderFactory;
        private readonly List<ElementViewModel> _typedItems = new List<ElementViewModel>();
        private readonly List<BaseSettingsItem> _items = new List<BaseSettingsItem>();

        public SettingsAdapter(Context context, IList<BaseSettingsItem> items, Action<BaseSettingsItem> onItemTapped,
            ElementViewHolderFactory viewHolderFactory, string additionalInfoText = null)
        {
            _context = context;
            _onItemTapped = onItemTapped;
            _viewHolderFactory = viewHolderFactory ?? new ElementViewHolderFactory();
            Fill(items, additionalInfoText);
        }

        public Context Context => _context;

        /// <summary>The rows shown, in order (the same list object for the adapter's life).</summary>
        public IList<ElementViewModel> TypedItems => _typedItems;

        /// <summary>The settings item of each row (null for the info text row).</summary>
        public IList<BaseSettingsItem> Items => _items;

        public override int ItemCount => _typedItems.Count;

        public void UpdateItems(IList<BaseSettingsItem> items, string additionalInfoText = null)
        {
            Fill(items, additionalInfoText);
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position) => _viewHolderFactory.GetItemViewType(_typedItems[position]);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => _viewHolderFactory.CreateViewHolder(parent, viewType);

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) => _viewHolderFactory.BindViewHolder(holder, _typedItems[position]);

        private void Fill(IList<BaseSettingsItem> items, string additionalInfoText)
        {
            _typedItems.Clear();
            _items.Clear();
            foreach (var item in (items ?? new List<BaseSettingsItem>()).Where(i => i != null))
            {
                var tapped = item;
                var command = new NonMvvmCrossAsyncCommand<string>(_ =>
                {
                    _onItemTapped?.Invoke(tapped);
                    return Task.CompletedTask;
                });
                _typedItems.Add(new ElementActionViewModel(command, CallToActionStyleType.Link, item.DisplayText));
                _items.Add(item);
            }

            if (!string.IsNullOrWhiteSpace(additionalInfoText))
            {
                _typedItems.Add(new ElementTextViewModel(additionalInfoText, ElementTextStyle.Detail));
                _items.Add(null);
            }
        }
    }
}
