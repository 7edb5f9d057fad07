/*
 * Builds a flat, scrollable list for the contact-us screen from ContactUsViewModel. The list has
 * one header row, then for each item group a section header row followed by one product row per
 * item. The adapter computes the whole row list once in its constructor and tags each entry with a
 * ViewType. RecyclerView then asks GetItemViewType for the tag, OnCreateViewHolder inflates the
 * matching layout from the ids in ListResources, and OnBindViewHolder casts the stored payload to
 * the type that holder expects. Later changes to the view model's collections are not picked up,
 * because the list is built only in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Icon;
using SolsaVia.Core.ViewModels.Support.ContactUs;

namespace SolsaVia.Droid.Views.Support.ContactUs
{
    /// <summary>
    /// Layout and view resource ids supplied by the caller, so the adapter can inflate rows and
    /// find their label and icon views without naming resources itself.
    /// </summary>
    public class ListResources
    {
        public int HeaderLayoutId { get; set; }
        public int HeaderLayoutLabelId { get; set; }
        public int SectionHeaderLayoutId { get; set; }
        public int SectionHeaderLayoutLabelId { get; set; }
        public int ItemLayoutId { get; set; }
        public int ItemLayoutIconId { get; set; }
        public int ItemLayoutLabelId { get; set; }
    }
    
    public class ContactUsRecyclerViewAdapter : RecyclerView.Adapter
    {
        private readonly ListResources _listResources;
        private readonly ContactUsViewModel _viewModel;
        private readonly IList<Tuple<ViewType, object>> _items;
        
        public ContactUsRecyclerViewAdapter(ListResources listResources, ContactUsViewModel viewModel)
        {
            _listResources = listResources;
            _viewModel = viewModel;
            // The row list is fixed here. For example, two groups holding three and one items give
            // seven rows: the header at 0, a section header at 1, products at 2 to 4, a section
            // header at 5 and a product at 6.
            _items = CreateItemList();
        }
        
        public override int ItemCount => _items.Count;

        public override int GetItemViewType(int position)
        {
            // The enum value doubles as RecyclerView's view type, which OnCreateViewHolder casts
            // back, so each ViewType must map to exactly one layout.
            return (int)_items[position].Item1;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            switch (holder)
            {
                case ProductViewHolder productHolder:
                    // These casts rely on CreateItemList pairing each ViewType with a matching
                    // payload: a ContactUsProductItem for product rows and a string for both kinds
                    // of header.
                    productHolder.BindViewHolder((ContactUsProductItem)_items[position].Item2);
                    break;
                case SectionHeaderViewHolder sectionHeaderHolder:
                    sectionHeaderHolder.BindViewHolder((string)_items[position].Item2);
                    break;
                case HeaderViewHolder headerHolder:
                    headerHolder.BindViewHolder((string)_items[position].Item2);
                    break;
                default:
                    throw new ArgumentException($"Viewholder type {holder.Class.Name} not defined for {Class.Name}");
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layoutInflater = LayoutInflater.From(parent.Context);

            switch ((ViewType)viewType)
            {
                case ViewType.Header:
                {
                    var view = layoutInflater.Inflate(_listResources.HeaderLayoutId, parent, false);
                    return new HeaderViewHolder(view, _listResources.HeaderLayoutLabelId);
                }
                case ViewType.SectionHeader:
                {
                    var view = layoutInflater.Inflate(_listResources.SectionHeaderLayoutId, parent, false);
                    return new SectionHeaderViewHolder(view, _listResources.SectionHeaderLayoutLabelId);
                }   
                case ViewType.ProductItem:
                {
                    var view = layoutInflater.Inflate(_listResources.ItemLayoutId, parent, false);
                    return new ProductViewHolder(view, _listResources.ItemLayoutIconId, _listResources.ItemLayoutLabelId);
                }
                default:
                    throw new ArgumentException($"Viewholder type not defined for {Class.Name}");
            }
        }

        private IList<Tuple<ViewType, object>> CreateItemList()
        {
            var contactUsItems = new List<Tuple<ViewType, object>>
            {
                new Tuple<ViewType, object>(ViewType.Header, _viewModel.HeaderCopy)
            };
            
            foreach (var itemGroup in _viewModel.ContactUsItems)
            {
                contactUsItems.Add(new Tuple<ViewType, object>(ViewType.SectionHeader, itemGroup.Key));

                foreach (var item in itemGroup.Value)
                {
                    var productItem = new ContactUsProductItem(item, GetDrawableNameForItem(item), _viewModel.ContactUsItemClickedCommand);
                    contactUsItems.Add(new Tuple<ViewType, object>(ViewType.ProductItem, productItem));
                }
            }

            return contactUsItems;
        }

        private string GetDrawableNameForItem(string key)
        {
            var drawableName = string.Empty;
            // A key failing IsNotNullOrEmpty yields the empty string. Otherwise a mapped image
            // name wins. When the lookup fails, TryGetValue sets drawableName to null; the
            // general-enquiries and complaints entries keep that null, while every other unmapped
            // key falls back to the default image name.
            if (key.IsNotNullOrEmpty() && !_viewModel.ContactUsItemImageNames.TryGetValue(key, out drawableName))
            {
                if (key != _viewModel.GeneralEnquiriesItemText && key != _viewModel.ComplaintsItemText)
                {
                    drawableName = _viewModel.ContactUsItemDefaultImageName;
                }
            }
            return drawableName;
        }

        private enum ViewType
        {
            Header,
            SectionHeader,
            ProductItem
        }
    }
}
