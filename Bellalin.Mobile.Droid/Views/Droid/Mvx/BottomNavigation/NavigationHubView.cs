using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.ViewModels.BottomNavigation;
using Bellalin.Mobile.ViewModels.Mvx;
using Google.Android.Material.BottomNavigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation
{
    /// <summary>
    /// The signed-in hub: a toolbar, the page of the selected tab and a bottom navigation bar.
    /// The tabs are the view model's (INavigationHubViewModel.Tabs); each is matched to the item
    /// nav_hub_&lt;name&gt; of the app's menu nav_hub (an item is added for a tab the menu lacks,
    /// items without a tab are hidden). A tab's page is the fragment registered for its view
    /// model type (or for the nearest base view model type that has one), made the first time the
    /// tab is shown and kept while the hub lives. The toolbar follows the page's ToolbarConfig.
    /// Back on another tab returns to the first one. Navigating to a tab's view model while the
    /// hub is on top selects that tab.
    /// </summary>
    public class NavigationHubView<TViewModel> : BaseView<TViewModel>, IMvxFragmentHost
        where TViewModel : BaseViewModel, INavigationHubViewModel
    {
        public const string LayoutName = "navigation_hub_view";
        public const string MenuName = "nav_hub";
        public const string MenuItemPrefix = "nav_hub_";
        public const string AppBarIdName = "AppBarNavigationHub";
        public const string ToolbarIdName = "ToolbarNavigationHub";
        public const string BottomNavigationIdName = "BottomNavigationView";
        public const string ContentIdName = "NavigationHubContent";

        private readonly Dictionary<int, MvxFragment> _pages = new Dictionary<int, MvxFragment>();
        private readonly Dictionary<int, int> _tabIndexByItemId = new Dictionary<int, int>();
        private View _appBar;
        private Toolbar _toolbar;
        private BottomNavigationView _bottomNavigationView;
        private int _contentId;
        private int _shownTabIndex = -1;

        public BottomNavigationView BottomNavigation => _bottomNavigationView;

        /// <summary>The page shown now (null before the first one).</summary>
        public MvxFragment CurrentPage => _shownTabIndex >= 0 && _pages.TryGetValue(_shownTabIndex, out var page) ? page : null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Identifier(LayoutName, "layout"));
            _appBar = FindViewById(Identifier(AppBarIdName, "id"));
            _toolbar = FindViewById<Toolbar>(Identifier(ToolbarIdName, "id"));
            _bottomNavigationView = FindViewById<BottomNavigationView>(Identifier(BottomNavigationIdName, "id"));
            _contentId = Identifier(ContentIdName, "id");

            if (_toolbar != null)
            {
                SetSupportActionBar(_toolbar);
            }

            SetUpNavigationItems();
            _bottomNavigationView.NavigationItemSelected += OnNavigationItemSelected;

            var tabs = ViewModel?.Tabs ?? new List<NavigationHubTab>();
            var first = ViewModel != null && ViewModel.SelectedTabIndex >= 0 && ViewModel.SelectedTabIndex < tabs.Count
                ? ViewModel.SelectedTabIndex
                : 0;
            if (tabs.Count > 0)
            {
                ShowTab(first);
            }
        }

        public bool ShowFragment(Fragment fragment, MvxViewModelRequest request)
        {
            var tabIndex = (ViewModel?.Tabs ?? new List<NavigationHubTab>()).ToList().FindIndex(t => t.ViewModelType == request?.ViewModelType);
            if (tabIndex < 0)
            {
                return false;
            }

            ShowTab(tabIndex);
            return true;
        }

        public bool CloseFragment(Fragment fragment) => false;

        public override void OnBackPressed()
        {
            if (_shownTabIndex > 0)
            {
                ShowTab(0);
                return;
            }

            base.OnBackPressed();
        }

        protected override void OnDestroy()
        {
            if (_bottomNavigationView != null)
            {
                _bottomNavigationView.NavigationItemSelected -= OnNavigationItemSelected;
            }

            base.OnDestroy();
        }

        /// <summary>Shows the page of the tab at this index (and checks its navigation item).</summary>
        public void ShowTab(int tabIndex)
        {
            var itemId = _tabIndexByItemId.FirstOrDefault(p => p.Value == tabIndex).Key;
            if (itemId != 0 && _bottomNavigationView.SelectedItemId != itemId)
            {
                // Selecting the item comes back through OnNavigationItemSelected to ShowPage.
                _bottomNavigationView.SelectedItemId = itemId;
                return;
            }

            ShowPage(tabIndex);
        }

        private void ShowPage(int tabIndex)
        {
            var tabs = ViewModel?.Tabs;
            if (tabs == null || tabIndex < 0 || tabIndex >= tabs.Count || _shownTabIndex == tabIndex)
            {
                return;
            }

            var transaction = SupportFragmentManager.BeginTransaction();
            if (CurrentPage != null)
            {
                transaction.Hide(CurrentPage);
            }

            if (_pages.TryGetValue(tabIndex, out var page))
            {
                transaction.Show(page);
            }
            else
            {
                page = TryCreatePage(tabs[tabIndex]);
                if (page != null)
                {
                    _pages[tabIndex] = page;
                    transaction.Add(_contentId, page, MenuItemPrefix + tabs[tabIndex].Name.ToLowerInvariant());
                }
            }

            transaction.Commit();
            _shownTabIndex = tabIndex;
            ViewModel.SelectedTabIndex = tabIndex;
            ApplyToolbar(tabs[tabIndex], page);
        }

        /// <summary>
        /// The page for a tab, or null (logged) when it cannot be made, e.g. its view model's
        /// dependencies are not all registered: the hub and its other tabs stay usable.
        /// </summary>
        private MvxFragment TryCreatePage(NavigationHubTab tab)
        {
            try
            {
                return CreatePage(tab);
            }
            catch (Exception ex)
            {
                Logger.Log("The hub tab " + tab.Name + " cannot be shown.", ex);
                return null;
            }
        }

        /// <summary>The page for a tab: the fragment view of its view model type.</summary>
        protected virtual MvxFragment CreatePage(NavigationHubTab tab)
        {
            var viewsContainer = MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewsContainer>();
            Type fragmentType = null;
            for (var type = tab.ViewModelType; type != null && typeof(IMvxViewModel).IsAssignableFrom(type); type = type.BaseType)
            {
                try
                {
                    var viewType = viewsContainer.GetViewType(type);
                    if (viewType != null && typeof(MvxFragment).IsAssignableFrom(viewType) && !viewType.IsAbstract)
                    {
                        fragmentType = viewType;
                        break;
                    }
                }
                catch (MvvmCross.Exceptions.MvxException)
                {
                    // No view for this type: try its base view model type.
                }
            }

            if (fragmentType == null)
            {
                throw new InvalidOperationException("No fragment view is registered for the hub tab " + tab.Name + " (" + tab.ViewModelType.FullName + ")");
            }

            var fragment = (MvxFragment)Activator.CreateInstance(fragmentType);
            fragment.ViewModel = (IMvxViewModel)AppContainerProxy.Instance.GetInstance<ILazyConstructor>().Construct(tab.ViewModelType);
            return fragment;
        }

        private void SetUpNavigationItems()
        {
            var tabs = ViewModel?.Tabs ?? new List<NavigationHubTab>();
            var menuId = Identifier(MenuName, "menu");
            if (menuId != 0 && _bottomNavigationView.Menu.Size() == 0)
            {
                _bottomNavigationView.InflateMenu(menuId);
            }

            var menu = _bottomNavigationView.Menu;
            for (var i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                var tabIndex = IndexOfTab(tabs, Resources.GetResourceEntryName(item.ItemId));
                if (tabIndex < 0)
                {
                    item.SetVisible(false);
                    continue;
                }

                _tabIndexByItemId[item.ItemId] = tabIndex;
                if (!string.IsNullOrEmpty(tabs[tabIndex].Title))
                {
                    item.SetTitle(tabs[tabIndex].Title);
                }
            }

            for (var i = 0; i < tabs.Count; i++)
            {
                if (_tabIndexByItemId.ContainsValue(i))
                {
                    continue;
                }

                var itemId = Identifier(MenuItemPrefix + tabs[i].Name.ToLowerInvariant(), "id");
                var item = menu.Add(0, itemId != 0 ? itemId : View.GenerateViewId(), i, tabs[i].Title ?? tabs[i].Name);
                _tabIndexByItemId[item.ItemId] = i;
            }

            _bottomNavigationView.RefreshItemViews();
        }

        private static int IndexOfTab(IList<NavigationHubTab> tabs, string itemIdName)
        {
            if (string.IsNullOrEmpty(itemIdName) || !itemIdName.StartsWith(MenuItemPrefix, StringComparison.Ordinal))
            {
                return -1;
            }

            var name = itemIdName.Substring(MenuItemPrefix.Length);
            for (var i = 0; i < tabs.Count; i++)
            {
                if (string.Equals(tabs[i].Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        private void OnNavigationItemSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            if (!_tabIndexByItemId.TryGetValue(e.Item.ItemId, out var tabIndex))
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
            ShowPage(tabIndex);
        }

        private void ApplyToolbar(NavigationHubTab tab, MvxFragment page)
        {
            var configuration = (page as INavigationHubFragment)?.ToolbarConfig
                ?? new ToolbarConfiguration(ToolbarTheme.Primary, tab.Title ?? tab.Name);

            if (_appBar != null)
            {
                _appBar.Visibility = configuration.ShowsTitle ? ViewStates.Visible : ViewStates.Gone;
            }

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = configuration.ShowsTitle ? configuration.Title ?? tab.Title : null;
            }
        }

        private int Identifier(string name, string type) => Resources.GetIdentifier(name, type, PackageName);
    }
}
