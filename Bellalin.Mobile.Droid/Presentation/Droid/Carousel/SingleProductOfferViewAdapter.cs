/*
 * Shows product offers as side-scrolling cards, each sized by the base adapter to a share of the
 * parent width. Null offers are dropped both in the constructor and whenever Data is replaced, and
 * replacing Data also tells the list to redraw. Each card's button calls back into RunAction with
 * the offer last bound to that card. RunAction then either raises OfferActionClicked or opens the
 * offer's ActionUrl through the app container's IUriComponent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Carousel
{
    /// <summary>
    /// The featured product offers of the signed-out screen, one card each in a side-scrolling
    /// list: image, headline, summary and an action button. The action opens the offer's
    /// ActionUrl outside the app, unless a handler of
    /// OfferActionClicked is set, which then gets the offer instead.
    /// </summary>
    public class SingleProductOfferViewAdapter : BaseHorizontalListResizingRecyclerViewAdapter
    {
        private IList<IProductOffer> _data = new List<IProductOffer>();

        public SingleProductOfferViewAdapter(int parentWidth, IEnumerable<IProductOffer> offers) : base(parentWidth)
        {
            // No notification is needed here, because nothing can observe the adapter before its
            // constructor returns.
            _data = offers?.Where(o => o != null).ToList() ?? new List<IProductOffer>();
        }

        public event EventHandler<IProductOffer> OfferActionClicked;

        public IEnumerable<IProductOffer> Data
        {
            get => _data;
            set
            {
                _data = value?.Where(o => o != null).ToList() ?? new List<IProductOffer>();
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => _data.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = new OfferViewHolder(parent.Context, this);
            // Each card view gets the base adapter's card width as soon as it is made, and its
            // height wraps its content.
            ResizeView(holder.ItemView);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((OfferViewHolder)holder).Bind(_data[position]);
        }

        internal void RunAction(IProductOffer offer)
        {
            // A subscriber takes the action over completely: the URL is then not opened, even when
            // it is valid.
            if (OfferActionClicked != null)
            {
                OfferActionClicked(this, offer);
                return;
            }

            var url = offer.ActionUrl;
            // Only absolute URLs are opened; for example, "offers/1" fails TryCreate and the tap
            // does nothing.
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return;
            }

            // Without a registered IUriComponent the tap also does nothing.
            if (AppContainerProxy.Instance.TryGetInstance<IUriComponent>(out var uriComponent))
            {
                uriComponent.InvokeUriExternally(uri);
            }
        }

        private sealed class OfferViewHolder : RecyclerView.ViewHolder
        {
            private readonly SingleProductOfferViewAdapter _adapter;
            /// <summary>
            /// Replaced on each bind. The button's click handler, set up once, reads it, so a
            /// recycled card acts on its current offer.
            /// </summary>
            private IProductOffer _offer;

            public OfferViewHolder(Android.Content.Context context, SingleProductOfferViewAdapter adapter)
                : base(new LinearLayout(context) { Orientation = Orientation.Vertical })
            {
                _adapter = adapter;
                var card = (LinearLayout)ItemView;
                Image = new ImageView(context);
                Headline = new TextView(context);
                Summary = new TextView(context);
                Action = new Button(context);
                card.AddView(Image);
                card.AddView(Headline);
                card.AddView(Summary);
                card.AddView(Action);
                Action.Click += (sender, e) => _adapter.RunAction(_offer);
            }

            public ImageView Image { get; }

            public TextView Headline { get; }

            public TextView Summary { get; }

            public Button Action { get; }

            public void Bind(IProductOffer offer)
            {
                _offer = offer;
                var imageUrl = offer.ImageUrl;
                // An empty image URL passes null image data instead of a remote URL.
                Image.LoadImageData(string.IsNullOrEmpty(imageUrl) ? null : new ImageData(ImageSource.RemoteUrl, imageUrl), ItemView.Context, true);
                Headline.Text = offer.Headline;
                Summary.Text = offer.Summary;
                Action.Text = offer.ActionText;
                // Checks the text just set, so an offer without ActionText hides its button.
                Action.Visibility = string.IsNullOrEmpty(Action.Text) ? ViewStates.Gone : ViewStates.Visible;
                Action.ContentDescription = offer.ActionTag;
            }
        }
    }
}
