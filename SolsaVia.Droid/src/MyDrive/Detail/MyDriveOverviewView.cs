/*
 * Activity for the overview screen: a toolbar with up navigation, a progress header, an optional
 * prerequisite notice and a tab strip over a ViewPager2. OnCreate builds one fragment per tab view
 * model through the fragment factory, links the tabs to the pager, binds the view model's header
 * data to UpdateDisplayData and only then calls SetUp on the view model. Selecting a tab moves the
 * pager; reselect and unselect do nothing.
 */
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager2.Widget;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.Views.Droid;
using Bellalin.Mobile.Views.Droid.Mvx.Tabs;
using Google.Android.Material.Tabs;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using SolsaVia.Droid.Views.Fragments;
using TabLayout = Google.Android.Material.Tabs.TabLayout;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    [Activity(Theme = "@style/Theme.TealDark",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyDriveOverviewView : BaseSolsaViaView<MyDriveOverviewViewModel>, TabLayout.IOnTabSelectedListener
    {
        private ViewPager2 _viewPager;
        private MyDriveOverviewProgressView _progressView;
        private ElementContextualNotificationView _notificationView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_my_drive_overview);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = MyDriveDashboardStrings.DashboardTitle;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            var fragmentFactory = AppContainerProxy.Instance.GetInstance<ISolsaViaFragmentFactory>();
            var tabViewPagerAdapter = new TabViewPagerAdapter(this);
            _viewPager = FindViewById<ViewPager2>(Resource.Id.viewPager);
            _viewPager.Adapter = tabViewPagerAdapter;
            var tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);
            // Tabs whose ViewModel is not a BaseViewModel get no fragment, while the titles passed
            // to the mediator below are taken from every tab, in order.
            foreach (var tab in ViewModel.Tabs)
            {
                if (tab.ViewModel is BaseViewModel baseViewModel)
                {
                    tabViewPagerAdapter.AddFragment(fragmentFactory.CreateFragment(baseViewModel));
                }
            }
            
            tabLayout.AddOnTabSelectedListener(this);
            // TabLayoutMediator builds the tabs from the pager's adapter and keeps tab and page
            // selection in step; Attach needs the adapter already set on the pager.
            new TabLayoutMediator(tabLayout, _viewPager, new TabConfigurationStrategy(ViewModel.Tabs.Select(tab => tab.Title).ToList())).Attach();

            _progressView = FindViewById<MyDriveOverviewProgressView>(Resource.Id.summary_my_drive_overview);
            _notificationView = FindViewById<ElementContextualNotificationView>(Resource.Id.notification_my_drive_overview);
            
            // The binding is registered before ViewModel.SetUp so header data produced during
            // setup reaches UpdateDisplayData.
            Binder.BindPropertyToAction(ViewModel, vm => vm.HeaderDisplayData, UpdateDisplayData);
            ViewModel.SetUp();
        }

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // Smooth-scrolls the pager to the tapped tab's index; the null check covers a
            // selection event before _viewPager is assigned.
            _viewPager?.SetCurrentItem(tab.Position, true);
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }
        
        private void UpdateDisplayData(MyDriveOverviewHeaderDisplayData myDriveOverviewHeaderDisplayData)
        {
            // Null header data leaves the progress view and notification as they were; otherwise
            // the notification is shown and filled only when a prerequisite view model exists.
            if (myDriveOverviewHeaderDisplayData == null)
            {
                return;
            }

            _progressView.SetUp(myDriveOverviewHeaderDisplayData.ProgressDisplayData);
            if (myDriveOverviewHeaderDisplayData.PrerequisiteNotificationViewModel != null)
            {
                _notificationView.Visibility = Android.Views.ViewStates.Visible;
                _notificationView.SetUp(myDriveOverviewHeaderDisplayData.PrerequisiteNotificationViewModel);
            }
            else
            {
                _notificationView.Visibility = Android.Views.ViewStates.Gone;
            }
        }
    }
}
