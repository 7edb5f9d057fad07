/*
 * Android activity for a motor policy detail screen. It shows header fields from the view model's
 * header display data above a TabLayout paired with a ViewPager2, whose pages are fragments built
 * from the tabs' view models. OnCreate sets the layout and toolbar, fills the pager adapter, links
 * tabs and pager, then calls InitializeView to fill the header. The activity listens for tab
 * selection itself and moves the shared _viewPager field to match.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using Bellalin.Mobile.Application.Support.Injection;
using Container = Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Tooltip;
using Bellalin.Mobile.Presentation.Tooltip;
using Bellalin.Mobile.ViewModels.Mvx;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.BellalinOnline;
using System.Linq;
using Bellalin.Mobile.Views.Droid.Mvx.Tabs;
using Google.Android.Material.Tabs;
using SolsaVia.Droid.Views.Fragments;
using Android.Runtime;
using View = Android.Views.View;
using AndroidX.AppCompat.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.BellalinOnline
{
    [Activity(
        Theme = "@style/Theme.TealDark",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class BellalinOnlineMotorDetailView : BaseSolsaViaView<BellalinOnlineMotorDetailViewModel>, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// Assigned in OnCreate and read by OnTabSelected to switch pages.
        /// </summary>
        private ViewPager2 _viewPager;
        
        /// <summary>
        /// Reselect and unselect need no action, but the TabLayout listener interface requires both
        /// handlers.
        /// </summary>
        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // The tab's position is used directly as the page index, and true asks for a smooth
            // scroll. The null check guards against a selection event arriving while the field is
            // unset.
            _viewPager?.SetCurrentItem(tab.Position, true);
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
        }

        #region Lifecycle
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ProductDetailsMotorBellalinOnline);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = BellalinOnlineMotorDetailStrings.PageTitle;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // The fragment factory is resolved from the application container, so each tab view
            // model is mapped to its fragment outside this class.
            var fragmentFactory = Container.AppContainerProxy.Instance.GetInstance<ISolsaViaFragmentFactory>();
            var adapter = new TabViewPagerAdapter(this);

            _viewPager = FindViewById<ViewPager2>(Resource.Id.viewpager);
            _viewPager.Adapter = adapter;

            var tabLayout = FindViewById<TabLayout>(Resource.Id.tabs);

            // A page is added only for tabs whose view model is a BaseViewModel, in the order of
            // ViewModel.Tabs.
            foreach (var tab in ViewModel.Tabs)
            {
                if (tab.ViewModel is BaseViewModel viewModel)
                {
                    adapter.AddFragment(fragmentFactory.CreateFragment(viewModel));
                }
            }

            // Registered after the adapter has been filled, so selections refer to existing pages.
            tabLayout.AddOnTabSelectedListener(this);

            // The mediator creates one tab per adapter page. It takes its labels from a list of
            // titles in ViewModel.Tabs order, so the tab at index 1 gets the second tab's title.
            // Attach is what actually links the TabLayout and the pager.
            new TabLayoutMediator(tabLayout, _viewPager, new TabConfigurationStrategy(
                ViewModel.Tabs.Select(tab => tab.Title).ToList())).Attach();

            InitializeView();
        }

        #endregion

        #region View Setup

        private void InitializeView()
        {
            var timeline = FindViewById<ElementTimelineView>(Resource.Id.Timeline);
            var policyNumberLabel = FindViewById<TextView>(Resource.Id.PolicyNumberLabel);
            var policyNumberValue = FindViewById<TextView>(Resource.Id.PolicyNumberValue);
            var vehicleRegistrationValue = FindViewById<TextView>(Resource.Id.VehicleRegistrationValue);
            var automaticRenewalValue = FindViewById<TextView>(Resource.Id.AutomaticRenewalValue);
            var totalAnnualPremiumValue = FindViewById<TextView>(Resource.Id.TotalAnnualPremiumValue);
            var vehicleRegistrationLabel = FindViewById<TextView>(Resource.Id.VehicleRegistrationLabel);
            var automaticRenewalLabel = FindViewById<TextView>(Resource.Id.AutomaticRenewalLabel);
            var totalAnnualPremiumLabel = FindViewById<TextView>(Resource.Id.TotalAnnualPremiumLabel);
            var durationLabel = FindViewById<TextView>(Resource.Id.DurationLabel);
            var tooltipIcon = FindViewById<ImageView>(Resource.Id.TooltipIcon);
            var tooltipPlaceholderView = FindViewById<View>(Resource.Id.TooltipPlaceholder);
            var autoRenewalSpace = FindViewById<Space>(Resource.Id.AutoRenewalReduncantSpace);
            var renewalBanner = FindViewById<ElementContextualNotificationView>(Resource.Id.RenewalBanner);

            // The header display data may be null. The null-conditional reads then pass null to
            // SetUp and the text values instead of throwing.
            timeline.SetUp(ViewModel.BellalinOnlineMotorHeaderDisplayData?.TimelineView);
            policyNumberValue.Text = ViewModel.BellalinOnlineMotorHeaderDisplayData?.PolicyNumber;
            vehicleRegistrationValue.Text = ViewModel.BellalinOnlineMotorHeaderDisplayData?.VehicleRegistration;
            automaticRenewalValue.Text = ViewModel.BellalinOnlineMotorHeaderDisplayData?.AutomaticRenewal;
            totalAnnualPremiumValue.Text = ViewModel.BellalinOnlineMotorHeaderDisplayData?.TotalAnnualPremium;
            policyNumberLabel.Text = BellalinOnlineMotorDetailStrings.PolicyNumberTitle;
            vehicleRegistrationLabel.Text = BellalinOnlineMotorDetailStrings.InsuredVehicleTitle;
            automaticRenewalLabel.Text = BellalinOnlineMotorDetailStrings.AutomaticRenewalTitle;
            durationLabel.Text = BellalinOnlineMotorDetailStrings.DurationTitle;
            totalAnnualPremiumLabel.Text = BellalinOnlineMotorDetailStrings.CurrentPriceTitle;

            // Exactly one of banner and spacer stays visible. With a renewal notification, the
            // spacer is removed and the banner is set up. Without one, the banner is hidden and
            // the spacer keeps the layout's gap.
            if (ViewModel.BellalinOnlineMotorHeaderDisplayData?.RenewalNotificationViewModel != null)
            {
                autoRenewalSpace.Visibility = ViewStates.Gone;
                renewalBanner.SetUp(ViewModel.BellalinOnlineMotorHeaderDisplayData.RenewalNotificationViewModel);
            }
            else
            {
                renewalBanner.Visibility = ViewStates.Gone;
            }

            // A single TooltipView and Tooltip are created here and reused by every later click on
            // the icon.
            var tooltipView = new TooltipView();
            var autoRenewalTooltip = new Tooltip() { Text = BellalinOnlineMotorDetailStrings.AutoRenewalTooltip };

            tooltipIcon.Click += (sender, args) =>
            {
                // Shows the auto-renewal text anchored to the icon, using the placeholder view
                // from the layout.
                tooltipView.Show(this, tooltipPlaceholderView, tooltipIcon, autoRenewalTooltip);
            };
        }

        #endregion
    }
}
