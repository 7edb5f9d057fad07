/*
 * Drives a ViewPager from the abstract properties a subclass supplies, with the nested adapter
 * building each page from the item layout ids held in the controls. OnCreate sets the layout and
 * has the subclass fill the controls. It then sets up the toolbar and pager, subscribes to the
 * view model and calls Refresh once. After that, every view model property change reruns Refresh
 * on the UI thread, which hands the item list to the adapter and moves the pager. A user's swipe
 * flows back through OnPageSelected into CarouselIndex, and OnDestroy removes both event
 * subscriptions.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Style;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Carousel
{
    /// <summary>
    /// A paged carousel screen (onboarding): one page per CarouselItem (image, header, body, built
    /// from ItemViewControls), a page indicator, and the onward and skip buttons the subclass binds.
    /// The page shown and CarouselIndex follow each other: swiping sets CarouselIndex, and a change
    /// of the view model (e.g. its onward command moving on) moves the pager. The toolbar shows
    /// when DisplayToolbar, styled with ToolbarStyle; the skip button shows SkipButtonText when
    /// SkipButtonVisible.
    /// </summary>
    public abstract class CarouselView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        /// <summary>
        /// The view model instance whose PropertyChanged was subscribed in OnCreate, kept so
        /// OnDestroy unsubscribes that same instance.
        /// </summary>
        private TViewModel _subscribed;
        private CarouselPagerAdapter _adapter;
        /// <summary>
        /// True only while Refresh moves the pager itself, so the PageSelected that move raises is
        /// not written back into CarouselIndex.
        /// </summary>
        private bool _settingPage;

        protected abstract int LayoutId { get; }

        protected abstract string SkipButtonText { get; }

        protected abstract IList<CarouselItem> CarouselItems { get; }

        protected abstract int CarouselIndex { get; set; }

        protected abstract bool DisplayToolbar { get; }

        protected abstract bool SkipButtonVisible { get; }

        public virtual ToolbarStyle ToolbarStyle => null;

        public virtual Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar Toolbar => Controls.Toolbar;

        public CarouselViewControls Controls { get; private set; }

        protected abstract void AssignControls(CarouselViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout must be set before AssignControls, because the subclass finds the
            // controls in it.
            SetContentView(LayoutId);
            Controls = new CarouselViewControls();
            AssignControls(Controls);

            // Toolbar reads Controls.Toolbar by default, so these toolbar calls only work after
            // AssignControls has filled the controls.
            if (ToolbarStyle != null)
                Toolbar.ApplyStyle(ToolbarStyle);
            SetSupportActionBar(Toolbar);
            // The title shows unless a style is given whose ShowTitle is false.
            SupportActionBar.Title = ToolbarStyle == null || ToolbarStyle.ShowTitle ? Title : null;

            // The adapter keeps the page layout description from the controls, so AssignControls
            // must set ItemViewControls.
            _adapter = new CarouselPagerAdapter(this, Controls.ItemViewControls);
            Controls.ViewPager.Adapter = _adapter;
            Controls.ViewPager.PageSelected += OnPageSelected;

            // Without a view model nothing is subscribed, but Refresh still runs with whatever the
            // abstract properties return.
            if (ViewModel != null)
            {
                _subscribed = ViewModel;
                _subscribed.PropertyChanged += OnViewModelPropertyChanged;
            }

            Refresh();
        }

        protected override void OnDestroy()
        {
            if (_subscribed != null)
            {
                _subscribed.PropertyChanged -= OnViewModelPropertyChanged;
                _subscribed = null;
            }
            Controls.ViewPager.PageSelected -= OnPageSelected;
            base.OnDestroy();
        }

        /// <summary>Shows the view model's items, page, toolbar and skip button as they are now.</summary>
        protected virtual void Refresh()
        {
            // A null item list is shown as no pages.
            var items = CarouselItems ?? new List<CarouselItem>();
            _adapter.SetItems(items);

            // Example: with three items, CarouselIndex 5 gives page 2 and CarouselIndex -1 gives
            // page 0; with no items the index is 0 and the pager is not moved.
            var index = items.Count == 0 ? 0 : System.Math.Max(0, System.Math.Min(CarouselIndex, items.Count - 1));
            var pager = Controls.ViewPager;
            if (pager.CurrentItem != index && items.Count > 0)
            {
                // The flag is reset in finally, so an exception from SetCurrentItem cannot leave
                // later swipes ignored.
                _settingPage = true;
                try { pager.SetCurrentItem(index, true); }
                finally { _settingPage = false; }
            }

            // The indicator gets the clamped index, not the raw CarouselIndex.
            Controls.PageIndicator.SetPages(items.Count, index);
            Toolbar.Visibility = DisplayToolbar ? ViewStates.Visible : ViewStates.Gone;
            Controls.ButtonSkip.Visibility = SkipButtonVisible ? ViewStates.Visible : ViewStates.Gone;
            Controls.ButtonSkip.Text = SkipButtonText;
        }

        private void OnPageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            Controls.PageIndicator.SetCurrentPage(e.Position);
            // The indicator follows every selection, but CarouselIndex is set only for a user's
            // swipe to a page other than the one it already names.
            if (!_settingPage && CarouselIndex != e.Position)
                CarouselIndex = e.Position;
        }

        /// <summary>
        /// Any property change, whatever its name, reruns the whole Refresh.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) => UiThread.Run(Refresh);

        /// <summary>One page per item, built from the item layout.</summary>
        private sealed class CarouselPagerAdapter : PagerAdapter
        {
            private readonly CarouselView<TViewModel> _owner;
            private readonly CarouselItemViewControlsModel _controls;
            /// <summary>
            /// _items is the copy the pager reads; _source is the list it was copied from.
            /// </summary>
            private IList<CarouselItem> _items = new List<CarouselItem>();
            private IList<CarouselItem> _source;

            public CarouselPagerAdapter(CarouselView<TViewModel> owner, CarouselItemViewControlsModel controls)
            {
                _owner = owner;
                _controls = controls;
            }

            public override int Count => _items.Count;

            public void SetItems(IList<CarouselItem> items)
            {
                // The same list object with the same count counts as unchanged and skips the
                // reload; a new list object or a changed count is copied and the pager is told to
                // rebuild.
                if (ReferenceEquals(items, _source) && items.Count == _items.Count)
                    return;
                _source = items;
                _items = new List<CarouselItem>(items);
                NotifyDataSetChanged();
            }

            /// <summary>
            /// InstantiateItem returns the page view itself as its key, so a view matches a key
            /// only when they are the same object.
            /// </summary>
            public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ReferenceEquals(view, @object);

            public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            {
                var item = _items[position];
                View page;
                // With no item layout, a plain vertical stack of an image and two text views is
                // built in code.
                if (_controls.LayoutId != 0)
                {
                    page = LayoutInflater.From(_owner).Inflate(_controls.LayoutId, container, false);
                }
                else
                {
                    var layout = new LinearLayout(_owner) { Orientation = Orientation.Vertical };
                    layout.AddView(new ImageView(_owner));
                    layout.AddView(new TextView(_owner));
                    layout.AddView(new TextView(_owner));
                    page = layout;
                }

                // An id of 0, or a view the page does not contain, leaves that part unfilled; the
                // image is loaded only when the item has image data.
                var image = _controls.ImageViewId != 0 ? page.FindViewById<ImageView>(_controls.ImageViewId) : null;
                if (image != null && item.ImageData != null)
                    image.LoadImageData(item.ImageData, _owner);
                var header = _controls.HeaderTextViewId != 0 ? page.FindViewById<TextView>(_controls.HeaderTextViewId) : null;
                if (header != null)
                    header.Text = item.LabelInfoHeader;
                var body = _controls.BodyTextViewId != 0 ? page.FindViewById<TextView>(_controls.BodyTextViewId) : null;
                if (body != null)
                    body.Text = item.LabelInfoBody;

                // The page is added to the container and returned as its own key, which is what
                // DestroyItem later removes.
                container.AddView(page);
                return page;
            }

            public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            {
                if (@object is View view)
                    container.RemoveView(view);
            }

            /// <summary>
            /// PositionNone marks every page as gone after NotifyDataSetChanged, so the pager
            /// destroys and rebuilds all pages from the new list.
            /// </summary>
            public override int GetItemPosition(Java.Lang.Object @object) => PositionNone;
        }
    }
}
