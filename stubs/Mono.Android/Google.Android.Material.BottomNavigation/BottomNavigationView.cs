// Stand-in of com.google.android.material.bottomnavigation.BottomNavigationView (host stand-in, plain).
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    /// <summary>
    /// A bar of destinations built from its menu (app:menu or InflateMenu): one item view per
    /// visible menu item, with the item's id and title. Selecting an item (a tap on its view, or
    /// SelectedItemId) raises NavigationItemSelected; the item becomes the checked one when the
    /// handler leaves Handled true, as Android's listener returning true does. Re-selecting the
    /// checked item raises NavigationItemReselected instead.
    /// </summary>
    [Register("com/google/android/material/bottomnavigation/BottomNavigationView", DoNotGenerateAcw = true)]
    public class BottomNavigationView : FrameLayout
    {
        private readonly HostMenu _menu;
        private readonly LinearLayout _itemsLayout;

        public BottomNavigationView(Context context) : this(context, null)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public BottomNavigationView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _menu = new HostMenu(context);
            _itemsLayout = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            AddView(_itemsLayout);

            // app:menu="@menu/name" fills the bar when the layout is inflated.
            var menuReference = (attrs as XmlAttributeSet)?.GetAttributeValue(XmlAttributeSet.AppNamespace, "menu");
            var menuRes = string.IsNullOrEmpty(menuReference) ? 0 : ResourceLookup.ResolveReference(menuReference);
            if (menuRes != 0)
            {
                InflateMenu(menuRes);
            }
        }

        protected BottomNavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public event EventHandler<NavigationItemReselectedEventArgs> NavigationItemReselected;

        public IMenu Menu => _menu;

        public int MaxItemCount => 5;

        public int LabelVisibilityMode { get; set; }

        public bool ItemHorizontalTranslationEnabled { get; set; }

        /// <summary>The checked item's id (0 when none); setting it selects that item.</summary>
        public int SelectedItemId
        {
            get => _menu.Items.FirstOrDefault(i => i.IsChecked)?.ItemId ?? 0;
            set
            {
                var item = _menu.FindItem(value);
                if (item != null)
                {
                    Select(item);
                }
            }
        }

        public void InflateMenu(int resId)
        {
            new MenuInflater(Context).Inflate(resId, _menu);
            if (!_menu.Items.Any(i => i.IsChecked) && _menu.Size() > 0)
            {
                _menu.GetItem(0).SetChecked(true);
            }

            RebuildItemViews();
        }

        /// <summary>Makes the item views match the menu again after items were added or changed in code.</summary>
        public void RefreshItemViews() => RebuildItemViews();

        private void RebuildItemViews()
        {
            _itemsLayout.RemoveAllViews();
            foreach (var item in _menu.Items.Where(i => i.IsVisible).Take(MaxItemCount))
            {
                var itemView = new BottomNavigationItemView(Context, item);
                itemView.Click += (sender, e) => Select(((BottomNavigationItemView)sender).Item);
                _itemsLayout.AddView(itemView);
            }
        }

        private void Select(IMenuItem item)
        {
            if (!item.IsEnabled)
            {
                return;
            }

            if (item.IsChecked && NavigationItemReselected != null)
            {
                NavigationItemReselected(this, new NavigationItemReselectedEventArgs(item));
                return;
            }

            var args = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, args);
            if (!args.Handled)
            {
                return;
            }

            foreach (var other in _menu.Items)
            {
                other.SetChecked(other.ItemId == item.ItemId);
            }

            for (var i = 0; i < _itemsLayout.ChildCount; i++)
            {
                if (_itemsLayout.GetChildAt(i) is BottomNavigationItemView itemView)
                {
                    itemView.Selected = itemView.Item.IsChecked;
                }
            }
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }

        public class NavigationItemReselectedEventArgs : EventArgs
        {
            public NavigationItemReselectedEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; }
        }
    }
}
