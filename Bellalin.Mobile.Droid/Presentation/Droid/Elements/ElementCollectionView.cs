/*
 * Lays out element views vertically, one per element view model, each created through a
 * replaceable view factory. Each SetUp overload first detaches from whatever was bound before,
 * stores the new source, subscribes to its change notifications and then calls Rebuild. Rebuild
 * reads from a plain element list when one is bound and otherwise from the attached collections in
 * order, so the sources never mix. Section, collection and list events all lead back to Rebuild,
 * which recreates every child instead of patching them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// Holds one child view per element view model, in order, made by the element view factory.
    /// It shows a single collection, a whole section (its collections one after another) or a
    /// plain list of elements, and rebuilds its children when the bound Elements /
    /// ElementCollections are replaced (or an observable list changes). Hidden when empty.
    /// </summary>
    public class ElementCollectionView : LinearLayout
    {
        /// <summary>
        /// Defaults to the details factory, and the setter below restores that default when null is
        /// assigned, so Rebuild can always call it.
        /// </summary>
        private IDroidElementViewFactory _factory = new ElementDetailsViewFactory();
        private ElementSectionViewModel _section;
        private readonly List<ElementCollectionViewModel> _collections = new List<ElementCollectionViewModel>();
        /// <summary>
        /// When non-null, this list takes precedence over _collections in CurrentElements.
        /// </summary>
        private IList<ElementViewModel> _elements;

        public ElementCollectionView(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        public ElementCollectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
        }

        public ElementCollectionView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The element views now shown, in order.
        /// </summary>
        public IList<View> ElementViews { get; } = new List<View>();

        public IDroidElementViewFactory ElementViewFactory
        {
            get => _factory;
            set => _factory = value ?? new ElementDetailsViewFactory();
        }

        /// <summary>
        /// Detach runs before anything is stored, so no handler from an earlier binding keeps
        /// firing into this view. The section is subscribed so that a later replacement of its
        /// ElementCollections reattaches and rebuilds.
        /// </summary>
        public void SetUp(ElementSectionViewModel section, IDroidElementViewFactory factory = null)
        {
            Detach();
            if (factory != null)
            {
                ElementViewFactory = factory;
            }

            _section = section;
            if (_section != null)
            {
                _section.PropertyChanged += OnSectionPropertyChanged;
            }

            AttachCollections(_section?.ElementCollections);
            Rebuild();
        }

        public void SetUp(ElementCollectionViewModel collection, IDroidElementViewFactory factory = null)
        {
            Detach();
            if (factory != null)
            {
                ElementViewFactory = factory;
            }

            // A single collection is treated as a one-item section, with no section-level
            // subscription.
            AttachCollections(collection == null ? null : new[] { collection });
            Rebuild();
        }

        public void SetUp(IList<ElementViewModel> elements, IDroidElementViewFactory factory = null)
        {
            Detach();
            if (factory != null)
            {
                ElementViewFactory = factory;
            }

            _elements = elements;
            // Only lists that raise CollectionChanged are watched; any other list is shown as it
            // was when bound, until Rebuild is called again.
            if (_elements is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += OnListChanged;
            }

            Rebuild();
        }

        /// <summary>
        /// Builds the child views again from the bound view models.
        /// </summary>
        public void Rebuild()
        {
            // Every child is dropped and recreated, and ElementViews is cleared alongside so it
            // stays in step with the children.
            RemoveAllViews();
            ElementViews.Clear();

            foreach (var element in CurrentElements())
            {
                var view = ElementViewFactory.CreateView(Context, element);
                // Elements the factory returns no view for are left out of both ElementViews and
                // the layout.
                if (view == null)
                {
                    continue;
                }

                ElementViews.Add(view);
                AddView(view);
            }

            // A bound source whose elements all produce null views ends up Gone instead of taking
            // empty space.
            Visibility = ElementViews.Count == 0 ? ViewStates.Gone : ViewStates.Visible;
        }

        private IEnumerable<ElementViewModel> CurrentElements()
        {
            if (_elements != null)
            {
                return _elements.Where(e => e != null).ToList();
            }

            // Collections contribute their elements in attach order, with null Elements treated as
            // empty and null entries dropped; for example, collections [a, null] and [b] give a,
            // then b.
            return _collections.SelectMany(c => c.Elements ?? new List<ElementViewModel>()).Where(e => e != null).ToList();
        }

        private void AttachCollections(IEnumerable<ElementCollectionViewModel> collections)
        {
            // Handlers on the old collections are removed before the list is cleared; otherwise
            // those collections would still hold this view and trigger rebuilds.
            foreach (var collection in _collections)
            {
                collection.PropertyChanged -= OnCollectionPropertyChanged;
            }

            _collections.Clear();
            if (collections == null)
            {
                return;
            }

            // Null collections are skipped, so they are neither subscribed nor iterated later.
            foreach (var collection in collections.Where(c => c != null))
            {
                collection.PropertyChanged += OnCollectionPropertyChanged;
                _collections.Add(collection);
            }
        }

        private void Detach()
        {
            if (_section != null)
            {
                _section.PropertyChanged -= OnSectionPropertyChanged;
                _section = null;
            }

            // The same pattern check as in SetUp, so only a list that was subscribed is
            // unsubscribed.
            if (_elements is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged -= OnListChanged;
            }

            _elements = null;
            AttachCollections(null);
        }

        private void OnSectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name signals that every property may have changed, so it is
            // handled like a change of ElementCollections.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(ElementSectionViewModel.ElementCollections))
            {
                AttachCollections(_section?.ElementCollections);
                Rebuild();
            }
        }

        private void OnCollectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on a collection leave the children as they are.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(ElementCollectionViewModel.Elements))
            {
                Rebuild();
            }
        }

        private void OnListChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();
    }
}
