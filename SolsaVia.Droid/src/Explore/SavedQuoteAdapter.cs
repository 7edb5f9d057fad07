/*
 * Supplies saved quote cards to a horizontal list. Each card is inflated from one large action
 * layout, resized by the base class, which was given the parent width, and bound to the quote view
 * model at its position.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Carousel;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Droid.Views.Explore
{
    public class SavedQuoteAdapter : BaseHorizontalListResizingRecyclerViewAdapter
    {
        private readonly Context _context;
        /// <summary>
        /// The caller's list reference is kept, so ItemCount follows that list's current count.
        /// </summary>
        private readonly IList<ElementLargeActionViewModel> _quotes;

        public override int ItemCount => _quotes.Count;

        public SavedQuoteAdapter(
            int parentWidth,
            Context context,
            IList<ElementLargeActionViewModel> quotes)
            : base(parentWidth)
        {
            _context = context;
            _quotes = quotes;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A holder of any other type is left unbound.
            if (holder is SavedQuoteViewHolder viewHolder)
            {
                viewHolder.BindViewHolder(_quotes[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // inflate the view
            var view = LayoutInflater.From(_context).Inflate(Resource.Layout.cell_multi_purpose_large_action, null);
            ResizeView(view);
            return new SavedQuoteViewHolder(view);
        }
    }
}
