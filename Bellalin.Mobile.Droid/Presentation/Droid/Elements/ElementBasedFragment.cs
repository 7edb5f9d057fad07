/*
 * Hosts an element-based screen in a fragment. OnCreateView inflates the layout and hands the root
 * view and a fresh ElementBasedViewControls to AssignControls. It then subscribes to the view
 * model and fills the holders. Each holder gets the section at its own index together with the
 * ElementViewFactory, and the holders are refilled whenever the view model reports a change to
 * ElementSections or to all properties. OnDestroyView removes the subscription made in
 * OnCreateView.
 */
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Droid.Style;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// A fragment showing an element-based view model: it inflates LayoutId, lets the subclass
    /// put its ElementCollectionViews in the controls (AssignControls), then shows section i of
    /// ViewModel.ElementSections in holder i, again whenever ElementSections is replaced.
    /// </summary>
    public abstract class ElementBasedFragment : MvxFragment<ElementBasedViewModel>
    {
        /// <summary>
        /// This is the instance that was actually subscribed to. It is kept so the handler is
        /// removed from that same view model even if ViewModel has changed since.
        /// </summary>
        private ElementBasedViewModel _subscribedViewModel;

        protected abstract int LayoutId { get; }

        protected virtual string Title => ViewModel?.Title;

        /// <summary>
        /// The toolbar look the hosting screen gives this page; null keeps the host's.
        /// </summary>
        protected virtual ToolbarStyle ToolbarStyle => null;

        public abstract IDroidElementViewFactory ElementViewFactory { get; }

        public ElementBasedViewControls Controls { get; private set; }

        public string PageTitle => Title;

        public ToolbarStyle PageToolbarStyle => ToolbarStyle;

        protected abstract void AssignControls(View rootView, ElementBasedViewControls controlsModel);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // attachToRoot is false because the fragment returns the view and the framework adds
            // it to the container.
            var view = inflater.Inflate(LayoutId, container, false);

            Controls = new ElementBasedViewControls();
            AssignControls(view, Controls);

            Subscribe();
            ShowSections();
            return view;
        }

        public override void OnDestroyView()
        {
            Unsubscribe();
            base.OnDestroyView();
        }

        protected virtual void ShowSections()
        {
            if (Controls == null)
            {
                return;
            }

            var sections = ViewModel?.ElementSections;
            for (var index = 0; index < Controls.ElementsHolders.Length; index++)
            {
                var holder = Controls.ElementsHolders[index];
                if (holder == null)
                {
                    continue;
                }

                // Holders beyond the section count get null. For example, with two holders and one
                // section, holder 0 gets section 0 and holder 1 gets null.
                holder.SetUp(sections != null && index < sections.Count ? sections[index] : null, ElementViewFactory);
            }
        }

        private void Subscribe()
        {
            // Dropping any earlier subscription first keeps a repeated OnCreateView from adding
            // the handler twice.
            Unsubscribe();
            _subscribedViewModel = ViewModel;
            if (_subscribedViewModel != null)
            {
                _subscribedViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void Unsubscribe()
        {
            if (_subscribedViewModel != null)
            {
                _subscribedViewModel.PropertyChanged -= OnViewModelPropertyChanged;
                _subscribedViewModel = null;
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means any property may have changed, so the sections
            // are shown again in that case too.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(ElementBasedViewModel.ElementSections))
            {
                ShowSections();
            }
        }
    }
}
