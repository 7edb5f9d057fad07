/*
 * Shows the device management list: a RecyclerView with a linear layout, an element adapter, and
 * an item decorator that spaces and colours rows through the device management margin and
 * background providers. OnCreate builds these pieces, subscribes to the view model's
 * PropertyChanged and loads the first data. Later changes to ElementSections reload the adapter
 * and the decorator together. Only the first collection of the first section is shown.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Views.Droid.Mvx;
using AndroidX.RecyclerView.Widget;
using SolsaVia.Core.StringResources;
using MvvmCross.ViewModels;
using System.ComponentModel;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class DeviceManagementView : BaseView<DeviceManagementViewModel>
    {
        private ElementBasedAdapter _adapter;
        /// <summary>
        /// Holds the same element list as the adapter, so its margins and backgrounds line up with
        /// the rows by position.
        /// </summary>
        private ElementBasedItemDecorator _itemDecorator;
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.screen_device_management);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);
            SupportActionBar.Title = ViewTitleStrings.DeviceManagement;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _adapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());
            _itemDecorator = new ElementBasedItemDecorator(new DeviceManagementViewMarginProvider(this),
                new DeviceManagementBackgroundProvider());

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);

            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.AddItemDecoration(_itemDecorator);
            // Tells the RecyclerView that item changes do not alter the size of the list view
            // itself.
            recyclerView.HasFixedSize = true;
            recyclerView.SetAdapter(_adapter);

            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;

            UpdateViewContent();
        }
        
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.ElementSections))
            {
                UpdateViewContent();
            }
        }

        private void UpdateViewContent()
        {
            // Indexes section 0 and collection 0 directly, so an empty section or collection list
            // throws here. Both calls receive the same list, which keeps the decorator in step
            // with the adapter.
            _adapter.UpdateData(ViewModel.ElementSections[0].ElementCollections[0].Elements);
            _itemDecorator.UpdateData(ViewModel.ElementSections[0].ElementCollections[0].Elements);
        }
    }
}
