/*
 * Turns a list of detail section view models into RecyclerView rows, choosing a single-number or
 * multiple-number layout for each section. UpdateData replaces the whole row list and tells
 * RecyclerView to redraw everything. GetItemViewType reports the chosen layout and
 * OnCreateViewHolder inflates it. OnBindViewHolder looks up a bind routine in a static table keyed
 * by the holder's runtime type.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    public class ContactUsDetailAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The table is keyed by the exact holder type as returned by GetType, so a subclass of
        /// either holder has no entry and binding it throws.
        /// </summary>
        private static readonly IDictionary<Type, Action<RecyclerView.ViewHolder, BaseContactUsDetailSectionViewModel>> BindActions =
            new Dictionary<Type, Action<RecyclerView.ViewHolder, BaseContactUsDetailSectionViewModel>>
            {
                { typeof(ContactUsDetailSingleNumberSectionViewHolder), BindSingleNumberSectionViewHolder },
                { typeof(ContactUsDetailMultipleNumberSectionViewHolder), BindMultipleNumberSectionViewHolder }
            };
            
        public ContactUsDetailAdapter(Context context)
        {
            _context = context;
        }
        
        /// <summary>
        /// The count is zero until the first UpdateData call, since the row list starts as null.
        /// </summary>
        public override int ItemCount => _sectionViews?.Count ?? 0;
        
        public void UpdateData(IList<BaseContactUsDetailSectionViewModel> sections)
        {
            // The sections list must not be null, because CreateSectionViewList enumerates it. The
            // old rows are dropped rather than diffed.
            _sectionViews = CreateSectionViewList(sections);
            NotifyDataSetChanged();
        }
                
        public override int GetItemViewType(int position)
        {
            return (int) _sectionViews[position].Key;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((ViewType)viewType)
            {
                case ViewType.SingleNumberSection:
                {
                    // Inflation uses the adapter's context rather than the parent's. Passing false
                    // for attachToRoot leaves adding the view to RecyclerView.
                    var view = LayoutInflater.From(_context).Inflate(Resource.Layout.ContactUsDetailListSingleNumberSection, parent, false);
                    return new ContactUsDetailSingleNumberSectionViewHolder(view);
                }
                case ViewType.MultipleNumberSection:
                {
                    var view = LayoutInflater.From(_context).Inflate(Resource.Layout.ContactUsDetailListMultipleNumberSection, parent, false);
                    return new ContactUsDetailMultipleNumberSectionViewHolder(view, _context);
                }
                default:
                    throw new ArgumentException("Unexpected view type.");
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewModel = _sectionViews[position].Value;
            // Both holder types created in OnCreateViewHolder have an entry here, so the exception
            // is reached only by a holder from elsewhere.
            if (BindActions.TryGetValue(holder.GetType(), out var bindAction))
            {
                bindAction(holder, viewModel);
            }
            else
            {
                throw new ArgumentException("Unexpected view holder type.");
            }
        }

        private static void BindSingleNumberSectionViewHolder(RecyclerView.ViewHolder viewHolder, BaseContactUsDetailSectionViewModel section)
        {
            ((ContactUsDetailSingleNumberSectionViewHolder) viewHolder).BindViewHolder(section);
        }
        
        private static void BindMultipleNumberSectionViewHolder(RecyclerView.ViewHolder viewHolder, BaseContactUsDetailSectionViewModel section)
        {
            ((ContactUsDetailMultipleNumberSectionViewHolder) viewHolder).BindViewHolder(section);
        }
        
        private IList<KeyValuePair<ViewType, BaseContactUsDetailSectionViewModel>> CreateSectionViewList(IList<BaseContactUsDetailSectionViewModel> sections)
        {
            var sectionList = new List<KeyValuePair<ViewType, BaseContactUsDetailSectionViewModel>>();
            
            foreach (var section in sections)
            {
                // For example, section A with one number and section B with several become rows
                // typed SingleNumberSection (1) and MultipleNumberSection (2).
                var viewType = section.HasMultiplePhoneNumbers ? ViewType.MultipleNumberSection : ViewType.SingleNumberSection;
                sectionList.Add(new KeyValuePair<ViewType, BaseContactUsDetailSectionViewModel>(viewType, section));
            }

            return sectionList;
        }
        
        private IList<KeyValuePair<ViewType, BaseContactUsDetailSectionViewModel>> _sectionViews;
        private readonly Context _context;
        
        private enum ViewType
        {
            /// <summary>
            /// Numbering starts at 1. The value is handed to RecyclerView as the view type and cast
            /// back in OnCreateViewHolder.
            /// </summary>
            SingleNumberSection = 1,
            MultipleNumberSection
        }
    }
}
