/*
 * Holds a filtered copy of the element list and hands each row's view type, creation and binding
 * to the view holder factory, which numbers view types by element view model type.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.List
{
    /// <summary>
    /// A RecyclerView adapter showing a list of element view models, one row each, made and
    /// bound by the view holder factory.
    /// </summary>
    public class ElementBasedAdapter : RecyclerView.Adapter
    {
        private readonly ElementViewHolderFactory _viewHolderFactory;
        /// <summary>
        /// Starts empty, so the list shows no rows until UpdateData is called.
        /// </summary>
        private IList<ElementViewModel> _elements = new List<ElementViewModel>();

        public ElementBasedAdapter(Context context, ElementViewHolderFactory viewHolderFactory)
        {
            Context = context;
            // Without a factory, a default one is made.
            _viewHolderFactory = viewHolderFactory ?? new ElementViewHolderFactory();
        }

        public Context Context { get; }

        public IList<ElementViewModel> Elements => _elements;

        public override int ItemCount => _elements.Count;

        public void UpdateData(IList<ElementViewModel> elements)
        {
            // A null list gives no rows; null entries are dropped and the rest copied, so
            // positions refer to this copy and the decorator must get the same list.
            _elements = elements?.Where(e => e != null).ToList() ?? new List<ElementViewModel>();
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position) => _viewHolderFactory.GetItemViewType(_elements[position]);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => _viewHolderFactory.CreateViewHolder(parent, viewType);

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) => _viewHolderFactory.BindViewHolder(holder, _elements[position]);
    }
}
