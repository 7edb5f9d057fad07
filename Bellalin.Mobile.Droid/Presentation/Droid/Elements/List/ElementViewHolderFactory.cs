using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements.List
{
    /// <summary>
    /// A list row holding one element view.
    /// </summary>
    public class ElementViewHolder : RecyclerView.ViewHolder
    {
        public ElementViewHolder(View itemView) : base(itemView)
        {
        }

        public IElementView ElementView => ItemView as IElementView;

        public virtual void Bind(ElementViewModel element) => ElementView?.SetUp(element);
    }

    /// <summary>
    /// Makes the rows of element lists: one view type per element view model type (numbered in
    /// the order first seen), a row made with the element view for that type.
    /// </summary>
    public class ElementViewHolderFactory
    {
        private readonly List<Type> _viewTypes = new List<Type>();
        private readonly ElementDetailsViewFactory _viewFactory;

        public ElementViewHolderFactory(ElementDetailsViewFactory viewFactory = null)
        {
            _viewFactory = viewFactory ?? new ElementDetailsViewFactory();
        }

        public virtual int GetItemViewType(ElementViewModel element)
        {
            var type = element?.GetType() ?? typeof(ElementViewModel);
            var index = _viewTypes.IndexOf(type);
            if (index < 0)
            {
                _viewTypes.Add(type);
                index = _viewTypes.Count - 1;
            }

            return index;
        }

        public virtual RecyclerView.ViewHolder CreateViewHolder(ViewGroup parent, int viewType)
        {
            var type = viewType >= 0 && viewType < _viewTypes.Count ? _viewTypes[viewType] : typeof(ElementViewModel);
            var view = (View)_viewFactory.CreateElementView(parent.Context, type);
            return new ElementViewHolder(view);
        }

        public virtual void BindViewHolder(RecyclerView.ViewHolder holder, ElementViewModel element)
        {
            if (holder is ElementViewHolder elementHolder)
            {
                elementHolder.Bind(element);
            }
        }
    }
}
