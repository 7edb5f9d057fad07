using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Carousel
{
    /// <summary>
    /// The featured product offers of the signed-out screen, one card each in a side-scrolling
    /// list: image, headline, summary and an action button. The offers are the app's own model
    /// objects; the card reads their ImageUrl, Headline, Summary, ActionText, ActionUrl and
    /// ActionTag properties. The action opens ActionUrl outside the app, unless a handler of
    /// OfferActionClicked is set, which then gets the offer instead.
    /// </summary>
    public class SingleProductOfferViewAdapter : BaseHorizontalListResizingRecyclerViewAdapter
    {
        private IList<object> _data = new List<object>();

        public SingleProductOfferViewAdapter(int parentWidth, IEnumerable<object> offers) : base(parentWidth)
        {
            _data = offers?.Where(o => o != null).ToList() ?? new List<object>();
        }

        public event EventHandler<object> OfferActionClicked;

        public IEnumerable<object> Data
        {
            get => _data;
            set
            {
                _data = value?.Where(o => o != null).ToList() ?? new List<object>();
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => _data.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = new OfferViewHolder(parent.Context, this);
            ResizeView(holder.ItemView);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((OfferViewHolder)holder).Bind(_data[position]);
        }

        internal void RunAction(object offer)
        {
            if (offer == null)
            {
                return;
            }

            if (OfferActionClicked != null)
            {
                OfferActionClicked(this, offer);
                return;
            }

            var url = ReadText(offer, "ActionUrl");
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return;
            }

            var container = AppContainerProxy.Instance;
            if (container != null && container.TryGetInstance<IUriComponent>(out var uriComponent))
            {
                uriComponent.InvokeUriExternally(uri);
            }
        }

        internal static string ReadText(object item, string propertyName)
        {
            var property = item?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property?.GetValue(item)?.ToString();
        }

        private sealed class OfferViewHolder : RecyclerView.ViewHolder
        {
            private readonly SingleProductOfferViewAdapter _adapter;
            private object _offer;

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

            public void Bind(object offer)
            {
                _offer = offer;
                var imageUrl = ReadText(offer, "ImageUrl");
                Image.LoadImageData(string.IsNullOrEmpty(imageUrl) ? null : new ImageData(ImageSource.RemoteUrl, imageUrl), ItemView.Context, true);
                Headline.Text = ReadText(offer, "Headline");
                Summary.Text = ReadText(offer, "Summary");
                Action.Text = ReadText(offer, "ActionText");
                Action.Visibility = string.IsNullOrEmpty(Action.Text) ? ViewStates.Gone : ViewStates.Visible;
                Action.ContentDescription = ReadText(offer, "ActionTag");
            }
        }
    }
}
