/*
 * Turns a list of product-detail sections into one flat RecyclerView list. Each section becomes a
 * header row, its item rows and an optional footer row, and a single call-to-action row always
 * comes last. UpdateData rebuilds that list and tells the view to refresh. OnCreateViewHolder
 * picks a holder by the row's view type. OnBindViewHolder picks a bind action by the holder's
 * runtime type from a static table, and any holder not in the table goes to the subclass's
 * call-to-action binding. ProductDetailAdapter supplies a call-to-action holder that shows or
 * hides each button depending on which async commands the view model exposes.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;

namespace SolsaVia.Droid.Views.Products.Detail
{
    public abstract class BaseDetailAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Keyed by the holder's exact runtime type, not by the view type. The call-to-action
        /// holder, or any subclass of these three holders, finds no entry and falls through to
        /// BindCallToActionViewHolder.
        /// </summary>
        private static readonly IDictionary<Type, Action<RecyclerView.ViewHolder, object>> BindActions =
            new Dictionary<Type, Action<RecyclerView.ViewHolder, object>>
            {
                {typeof(ProductDetailSectionHeaderViewHolder), BindSectionHeaderView},
                {typeof(ProductDetailSectionItemViewHolder), BindSectionItemView},
                {typeof(ProductDetailSectionFooterViewHolder), BindSectionFooterView},
            };

        protected readonly Context Context;

        /// <summary>
        /// Each entry pairs a row's view type with the object that row will bind, and the list
        /// index is the adapter position. The list starts empty, so ItemCount is 0 until UpdateData
        /// is called.
        /// </summary>
        private IList<KeyValuePair<ViewType, object>> _viewList;

        public override int ItemCount => _viewList.Count;

        protected BaseDetailAdapter(Context context)
        {
            Context = context;
            _viewList = new List<KeyValuePair<ViewType, object>>();
        }

        /// <summary>
        /// The enum starts at 1, so no row ever reports view type 0.
        /// </summary>
        public override int GetItemViewType(int position) => (int) _viewList[position].Key;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // RecyclerView passes back the int from GetItemViewType. Any value outside ViewType
            // reaches default and throws.
            switch ((ViewType) viewType)
            {
                case ViewType.DetailSectionHeader:
                    return new ProductDetailSectionHeaderViewHolder(LayoutInflater.From(Context).Inflate(Resource.Layout.partial_product_detail_section_header, parent, false));

                case ViewType.DetailSectionItem:
                    return new ProductDetailSectionItemViewHolder(LayoutInflater.From(Context).Inflate(Resource.Layout.partial_product_detail_section_item, parent, false));

                case ViewType.DetailSectionFooter:
                    return new ProductDetailSectionFooterViewHolder(LayoutInflater.From(Context).Inflate(Resource.Layout.partial_product_detail_section_footer, parent, false));

                case ViewType.CallToActionSection:
                    return CreateCallToActionViewHolder(parent);

                default:
                    throw new ArgumentException("Unexpected view type encountered");
            }
        }

        protected abstract RecyclerView.ViewHolder CreateCallToActionViewHolder(ViewGroup parent);

        /// <summary>
        /// The dataItem stored for a position must match the cast inside the chosen bind action,
        /// which GenerateViewList guarantees by pairing each view type with one kind of value.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var dataItem = _viewList[position].Value;

            // Example: a DetailSectionItem row gets a ProductDetailSectionItemViewHolder, which is
            // found here and unboxes its data as KeyValuePair<string, string>. The call-to-action
            // row's holder is not found and goes to the abstract method instead.
            if (BindActions.TryGetValue(holder.GetType(), out var bindAction))
            {
                bindAction(holder, dataItem);
            }
            else
            {
                BindCallToActionViewHolder(holder, dataItem);
            }
        }

        protected abstract void BindCallToActionViewHolder(RecyclerView.ViewHolder viewHolder, object dataItem);

        /// <summary>
        /// Replaces the whole list and rebinds every row, with no diffing. The new list is assigned
        /// before NotifyDataSetChanged so the view reads the new count. Sections must not be null,
        /// because GenerateViewList iterates it.
        /// </summary>
        public void UpdateData(IList<ProductDetailSection> sections, object callToActionViewModel)
        {
            _viewList = GenerateViewList(sections, callToActionViewModel);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The header row stores section.Header as a string, so this cast holds. A null header
        /// binds as null text.
        /// </summary>
        private static void BindSectionHeaderView(RecyclerView.ViewHolder holder, object dataItem)
        {
            var viewHolder = (ProductDetailSectionHeaderViewHolder)holder;
            viewHolder.BindViewHolder((string)dataItem);
        }

        /// <summary>
        /// Items are stored as boxed KeyValuePair structs, so the unbox here never sees null.
        /// </summary>
        private static void BindSectionItemView(RecyclerView.ViewHolder holder, object dataItem)
        {
            var viewHolder = (ProductDetailSectionItemViewHolder)holder;
            viewHolder.BindViewHolder((KeyValuePair<string, string>)dataItem);
        }

        private static void BindSectionFooterView(RecyclerView.ViewHolder holder, object dataItem)
        {
            var viewHolder = (ProductDetailSectionFooterViewHolder)holder;
            viewHolder.BindViewHolder((string)dataItem);
        }

        /// <summary>
        /// Example: section A with 2 items and footer "x", plus section B with 1 item and no
        /// footer, gives header A, item, item, footer A, header B, item, call to action, which is 7
        /// rows. With no sections the list still holds the call-to-action row, so ItemCount is at
        /// least 1 after any update.
        /// </summary>
        private IList<KeyValuePair<ViewType, object>> GenerateViewList(
            IList<ProductDetailSection> sections,
            object callToActionViewModel)
        {
            var viewList = new List<KeyValuePair<ViewType, object>>();
            foreach (var section in sections)
            {
                // The header is added even when it is null or empty. Only the footer is filtered.
                viewList.Add(new KeyValuePair<ViewType, object>(ViewType.DetailSectionHeader, section.Header));

                // Items keep their input order. A section whose Items is null throws here.
                viewList.AddRange(section.Items.Select(kvp =>
                    new KeyValuePair<ViewType, object>(ViewType.DetailSectionItem, kvp)));

                // A footer that is null, empty or only whitespace gets no row.
                if (section.Footer.IsNotNullOrWhitespace())
                {
                    viewList.Add(new KeyValuePair<ViewType, object>(ViewType.DetailSectionFooter, section.Footer));
                }
            }

            // callToActionViewModel may be null. ProductDetailAdapter then binds a null view
            // model, and every button is hidden.
            viewList.Add(new KeyValuePair<ViewType, object>(ViewType.CallToActionSection, callToActionViewModel));

            return viewList;
        }

        private enum ViewType
        {
            DetailSectionHeader = 1,
            DetailSectionItem,
            DetailSectionFooter,
            CallToActionSection,
        }
    }

    /// <summary>
    /// Footer defaults to null, which GenerateViewList treats as having no footer row.
    /// </summary>
    public class ProductDetailSection
    {
        public string Header { get; }
        public IList<KeyValuePair<string, string>> Items { get; }
        public string Footer { get; }

        public ProductDetailSection(string header, IList<KeyValuePair<string, string>> items, string footer = null)
        {
            Header = header;
            Items = items;
            Footer = footer;
        }
    }

    public class ProductDetailSectionHeaderViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView _labelDetailSectionHeader;

        public ProductDetailSectionHeaderViewHolder(View view) : base(view)
        {
            _labelDetailSectionHeader = view.FindViewById<TextView>(Resource.Id.labelDetailSectionHeader);
        }

        /// <summary>
        /// The content description mirrors the visible text, so accessibility services read the
        /// same header.
        /// </summary>
        public void BindViewHolder(string headerText)
        {
            _labelDetailSectionHeader.Text = headerText;
            _labelDetailSectionHeader.SetFont(FontStyle.Bold);
            _labelDetailSectionHeader.ContentDescription = headerText;
        }
    }

    public class ProductDetailSectionItemViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView _labelDetailItemTitle;
        private readonly TextView _labelDetailItemValue;

        public ProductDetailSectionItemViewHolder(View view) : base(view)
        {
            _labelDetailItemTitle = view.FindViewById<TextView>(Resource.Id.labelDetailItemTitle);
            _labelDetailItemValue = view.FindViewById<TextView>(Resource.Id.labelDetailItemValue);
        }

        /// <summary>
        /// Key becomes the bold title and Value the normal-weight value. Each also becomes its own
        /// view's content description.
        /// </summary>
        public void BindViewHolder(KeyValuePair<string, string> item)
        {
            _labelDetailItemTitle.Text = item.Key;
            _labelDetailItemTitle.SetFont(FontStyle.Bold);
            _labelDetailItemTitle.ContentDescription = item.Key;

            _labelDetailItemValue.Text = item.Value;
            _labelDetailItemValue.SetFont(FontStyle.Normal);
            _labelDetailItemValue.ContentDescription = item.Value;
        }
    }

    public class ProductDetailSectionFooterViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView _labelDetailSectionFooter;

        public ProductDetailSectionFooterViewHolder(View view) : base(view)
        {
            _labelDetailSectionFooter = view.FindViewById<TextView>(Resource.Id.labelDetailSectionFooter);
        }

        public void BindViewHolder(string footerText)
        {
            _labelDetailSectionFooter.Text = footerText;
            _labelDetailSectionFooter.SetFont(FontStyle.Normal);
            _labelDetailSectionFooter.ContentDescription = footerText;
        }
    }

    /// <summary>
    /// Keeps the latest commands in fields so that the named click handlers run whatever the most
    /// recent bind stored. Because RecyclerView reuses holders, each bind removes a handler before
    /// adding it again, so a holder bound twice still fires once per click.
    /// </summary>
    public class ProductDetailCallToActionSectionViewHolder : RecyclerView.ViewHolder
    {
        private IAsyncCommand _viewDetailsCommand;
        private IAsyncCommand _viewDocumentsCommand;
        private IAsyncCommand _dialNumberCommand;
        private IAsyncCommand _makeClaimCommand;

        private readonly Google.Android.Material.Button.MaterialButton _buttonViewDetails;
        private readonly Google.Android.Material.Button.MaterialButton _buttonViewDocuments;
        private readonly View _viewHelpContainer;
        private readonly TextView _labelContactHeader;
        private readonly Google.Android.Material.Button.MaterialButton _buttonCall;
        private readonly Google.Android.Material.Button.MaterialButton _buttonMakeClaim;

        public ProductDetailCallToActionSectionViewHolder(View view) : base(view)
        {
            _buttonViewDetails = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.buttonViewDetails);
            _buttonViewDocuments = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.buttonViewDocuments);
            _viewHelpContainer = view.FindViewById(Resource.Id.viewHelpContainer);
            _labelContactHeader = view.FindViewById<TextView>(Resource.Id.labelContactHeader);
            _buttonCall = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.buttonCall);
            _buttonMakeClaim = view.FindViewById<Google.Android.Material.Button.MaterialButton>(Resource.Id.buttonMakeClaim);
        }

        /// <summary>
        /// The help section is configured last. Its call and claim buttons read the command fields
        /// that ConfigureNeedHelpNowSection sets just before calling them.
        /// </summary>
        public void BindViewHolder(ICallToActionViewModel callToActionViewModel)
        {
            ConfigureViewDetailsButton(callToActionViewModel);
            ConfigureViewDocumentsButton(callToActionViewModel);
            ConfigureNeedHelpNowSection(callToActionViewModel);
        }

        private void ConfigureViewDetailsButton(ICallToActionViewModel callToActionViewModel)
        {
            _viewDetailsCommand = callToActionViewModel?.ViewDetailsClickedCommand;
            if (_viewDetailsCommand != null)
            {
                // Removing first keeps one subscription across rebinds. Removing a handler that
                // was never added does nothing.
                _buttonViewDetails.Click -= DoViewDetails;
                
                _buttonViewDetails.Text = SolsaVia.Core.StringResources.ProductDetailStrings.ViewDetails;
                _buttonViewDetails.Click += DoViewDetails;
                _buttonViewDetails.Visibility = ViewStates.Visible;
            }
            else
            {
                _buttonViewDetails.Visibility = ViewStates.Gone;
            }
        }

        private void ConfigureViewDocumentsButton(ICallToActionViewModel callToActionViewModel)
        {
            _viewDocumentsCommand = callToActionViewModel?.ViewDocumentsClickedCommand;
            if (_viewDocumentsCommand != null)
            {
                _buttonViewDocuments.Click -= DoViewDocuments;

                _buttonViewDocuments.Text = SolsaVia.Core.StringResources.ProductDetailStrings.ViewDocuments;
                _buttonViewDocuments.Click += DoViewDocuments;
                _buttonViewDocuments.Visibility = ViewStates.Visible;
            }
            else
            {
                _buttonViewDocuments.Visibility = ViewStates.Gone;
            }
        }

        private void ConfigureNeedHelpNowSection(ICallToActionViewModel callToActionViewModel)
        {
            // Like the two buttons above, this section allows a null view model and treats it as
            // having no help commands.
            _dialNumberCommand = callToActionViewModel?.PhoneNumberData?.PhoneNumberClickedCommand;
            _makeClaimCommand = callToActionViewModel?.MakeAClaimClickedCommand;

            // The container is hidden only when both commands are missing. If just one exists, the
            // container shows and the other button is hidden by its own configure method.
            if (_dialNumberCommand == null && _makeClaimCommand == null)
            {
                _viewHelpContainer.Visibility = ViewStates.Gone;
            }
            else
            {
                _labelContactHeader.Text = SolsaVia.Core.StringResources.ProductDetailStrings.NeedHelpNow;
                _labelContactHeader.SetFont(FontStyle.Bold);
                _viewHelpContainer.Visibility = ViewStates.Visible;
            }

            ConfigureCallButton(callToActionViewModel?.PhoneNumberData);
            ConfigureMakeClaimButton();
        }

        private void ConfigureCallButton(Core.Models.DisplayData.ProductDetail.PhoneNumberData phoneNumberData)
        {
            // Unlike the two top buttons, this unsubscribes on every bind, even when the button
            // ends up hidden.
            _buttonCall.Click -= DoDialNumber;
            
            if (_dialNumberCommand == null)
            {
                _buttonCall.Visibility = ViewStates.Gone;
            }
            else
            {
                _buttonCall.Click += DoDialNumber;
                // The button's label is the phone number itself. A null PhoneNumberData gives it
                // no text.
                _buttonCall.Text = phoneNumberData?.PhoneNumber;
                _buttonCall.Visibility = ViewStates.Visible;
            }
        }

        private void ConfigureMakeClaimButton()
        {
            _buttonMakeClaim.Click -= DoMakeClaim;

            if (_makeClaimCommand == null)
            {
                _buttonMakeClaim.Visibility = ViewStates.Gone;
            }
            else
            {
                _buttonMakeClaim.Click += DoMakeClaim;
                _buttonMakeClaim.Text = SolsaVia.Core.StringResources.ProductDetailStrings.MakeAClaim;
                _buttonMakeClaim.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// The returned task is not awaited, so the click handler returns at once and the command
        /// runs on its own.
        /// </summary>
        private void DoViewDetails(object sender, EventArgs e)
        {
            _viewDetailsCommand.ExecuteAsync().ConfigureAwait(false);
        }

        private void DoViewDocuments(object sender, EventArgs e)
        {
            _viewDocumentsCommand.ExecuteAsync().ConfigureAwait(false);
        }

        private void DoDialNumber(object sender, EventArgs e)
        {
            _dialNumberCommand.ExecuteAsync().ConfigureAwait(false);
        }

        private void DoMakeClaim(object sender, EventArgs e)
        {
            _makeClaimCommand.ExecuteAsync().ConfigureAwait(false);
        }
    }

    public class ProductDetailAdapter : BaseDetailAdapter
    {
        public ProductDetailAdapter(Context context) : base(context)
        {
        }

        /// <summary>
        /// The cast throws if the call-to-action row holds something other than
        /// ICallToActionViewModel. A null value casts fine and hides all buttons.
        /// </summary>
        protected override void BindCallToActionViewHolder(RecyclerView.ViewHolder viewHolder, object dataItem)
        {
            var callToActionViewHolder = (ProductDetailCallToActionSectionViewHolder) viewHolder;
            callToActionViewHolder.BindViewHolder((ICallToActionViewModel)dataItem);
        }

        protected override RecyclerView.ViewHolder CreateCallToActionViewHolder(ViewGroup parent)
        {
            // Inflated against parent without attaching, so the layout's own layout parameters
            // apply inside the RecyclerView.
            return new ProductDetailCallToActionSectionViewHolder(Android.Views.LayoutInflater.From(Context).Inflate(Resource.Layout.partial_product_detail_call_to_action_section, parent, false));
        }
    }
}
