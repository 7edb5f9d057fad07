using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Google.Android.Material.Tabs;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// A row of tabs and the page of the selected one: the tab's view model shown by the fragment
    /// registered for its type, placed in this view's page frame. When the hosting screen shows the
    /// tab titles itself it sets the view model's ResourceId, which becomes the page frame's id, and
    /// this view draws no titles of its own; otherwise it draws them (when there is more than one
    /// tab) and a tap on a title selects that tab. The page frame keeps one id for a tabs view model
    /// (so a page shown again replaces the one before), and the page is placed once the frame is on
    /// the screen.
    /// </summary>
    public class ElementTabsView : ElementView<ElementTabsViewModel>
    {
        private static readonly ConditionalWeakTable<ElementTabsViewModel, object> PageIds = new ConditionalWeakTable<ElementTabsViewModel, object>();

        private TabLayout _titles;
        private FrameLayout _page;
        private object _shownTab;

        public ElementTabsView(Context context) : base(context)
        {
        }

        public ElementTabsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementTabsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void BuildChildren()
        {
            _titles = new TabLayout(Context);
            _titles.TabSelected += (sender, e) => ViewModel?.SelectTab(e.Tab.Position);
            AddView(_titles);
            _page = new FrameLayout(Context);
            AddView(_page);
        }

        protected override void Refresh() => Post(Update);

        /// <summary>
        /// Run once the screen has settled (the host sets ResourceId as it shows the sections): the
        /// titles, then the selected tab's page in the frame (nothing when it is shown already, or
        /// when this view is no longer on the screen).
        /// </summary>
        private void Update()
        {
            var activity = Context as FragmentActivity;
            if (ViewModel == null || activity == null || !ReferenceEquals(_page.RootView, activity.Window?.DecorView))
            {
                return;
            }

            var ownTitles = ViewModel.ResourceId == 0 && ViewModel.Tabs.Count > 1;
            _page.Id = ViewModel.ResourceId != 0 ? ViewModel.ResourceId : (int)PageIds.GetValue(ViewModel, _ => GenerateViewId());
            if (ownTitles && _titles.TabCount != ViewModel.Tabs.Count)
            {
                _titles.RemoveAllTabs();
                foreach (var tab in ViewModel.Tabs)
                {
                    _titles.AddTab(_titles.NewTab().SetText(tab.Title), false);
                }
            }

            _titles.Visibility = ownTitles ? ViewStates.Visible : ViewStates.Gone;
            if (ownTitles && _titles.SelectedTabPosition != ViewModel.SelectedTabIndex)
            {
                _titles.GetTabAt(ViewModel.SelectedTabIndex)?.Select();
            }

            var viewModel = ViewModel.SelectedTab?.ViewModel;
            if (viewModel == null || ReferenceEquals(viewModel, _shownTab))
            {
                return;
            }

            var viewType = MvvmCross.Mvx.IoCProvider.Resolve<IMvxViewsContainer>().GetViewType(viewModel.GetType());
            var fragment = (MvxFragment)Activator.CreateInstance(viewType);
            fragment.ViewModel = viewModel;
            _shownTab = viewModel;
            activity.SupportFragmentManager.BeginTransaction().Replace(_page.Id, fragment).CommitNow();
        }
    }
}
