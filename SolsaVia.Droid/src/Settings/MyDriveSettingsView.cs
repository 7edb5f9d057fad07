/*
 * Lists settings in a RecyclerView inside a portrait activity. OnCreate subscribes to the view
 * model's PropertyChanged and builds a SettingsAdapter from the current SettingsItems,
 * AdditionalInfoText and a tap callback. It then configures the list and toolbar and calls SetUp
 * last. Later SettingsItems changes are pushed into the adapter by the handler, taps go to
 * OnSettingsItemTapped, and OnDestroy removes the subscription.
 */
namespace SolsaVia.Droid.Views.Settings
{
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using AndroidX.RecyclerView.Widget;
    using Bellalin.Mobile.Presentation.Droid.Elements.List;
    using Bellalin.Mobile.ViewModels.Mvx.Settings;
    using Bellalin.Mobile.Views.Droid.Mvx;
    using Bellalin.Mobile.Views.Droid.Mvx.Settings;
    using SolsaVia.Core.ViewModels.Settings;

    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyDriveSettingsView : BaseView<MyDriveSettingsViewModel>
    {
        private RecyclerView _recyclerView;
        private SettingsAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            SetContentView(Resource.Layout.my_drive_settings_view);

            _recyclerView = FindViewById<RecyclerView>(Resource.Id.my_drive_settings_recycler_view);
            _adapter = new SettingsAdapter(
                this,
                ViewModel.SettingsItems,
                item => OnItemTapped(item),
                new ElementViewHolderFactory(),
                ViewModel.AdditionalInfoText);

            _recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The decoration receives the regular and small spacing already converted to pixels,
            // and shares the adapter's TypedItems.
            _recyclerView.AddItemDecoration(new SettingsItemDecoration(
                Resources.GetDimensionPixelSize(Resource.Dimension.regular_space),
                Resources.GetDimensionPixelSize(Resource.Dimension.small_space),
                _adapter.TypedItems));
            // Tells the RecyclerView that adapter content changes do not alter its own size, so it
            // can skip re-measuring itself.
            _recyclerView.HasFixedSize = true;
            _recyclerView.SetAdapter(_adapter);

            var toolbar = FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.my_drive_settings_toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.Title = ViewModel.Title;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // SetUp runs after the subscription, so any SettingsItems change it raises reaches the
            // adapter.
            ViewModel.SetUp();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the handler stops the view model from calling into this activity after it
            // is destroyed.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only SettingsItems changes reach the adapter; AdditionalInfoText is passed once, at
            // construction.
            if (e.PropertyName == nameof(ViewModel.SettingsItems))
            {
                _adapter.UpdateItems(ViewModel.SettingsItems);
            }
        }

        /// <summary>
        /// The returned task is not awaited, so the tap callback returns immediately.
        /// </summary>
        private void OnItemTapped(BaseSettingsItem settingsItem) =>
            ViewModel.OnSettingsItemTapped(settingsItem).ConfigureAwait(false);
    }
}
