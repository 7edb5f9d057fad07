/*
 * Shows a settings list in a portrait activity backed by a RecyclerView. The view model's
 * SettingsItems and AdditionalInfoText seed a SettingsAdapter whose taps call
 * OnSettingsItemTapped. A PropertyChanged subscription made in OnCreate keeps the adapter's items
 * current and is removed in OnDestroy. The toolbar carries the view model's Title and an up arrow,
 * and SetUp is called after the list and toolbar are ready.
 */
namespace SolsaVia.Droid.Views.Settings
{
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
    public class SecuritySettingsView : BaseView<SecuritySettingsViewModel>
    {
        private RecyclerView _recyclerView;
        private SettingsAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;

            this.SetContentView(Resource.Layout.security_settings_view);

            this._recyclerView = this.FindViewById<RecyclerView>(Resource.Id.security_settings_recycler_view);
            this._adapter = new SettingsAdapter(
                this,
                this.ViewModel.SettingsItems,
                item => this.OnItemTapped(item),
                new ElementViewHolderFactory(),
                this.ViewModel.AdditionalInfoText);

            this._recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // Spacing values are converted to pixels here, and the decoration works from the same
            // TypedItems collection the adapter exposes.
            this._recyclerView.AddItemDecoration(new SettingsItemDecoration(
                this.Resources.GetDimensionPixelSize(Resource.Dimension.regular_space),
                this.Resources.GetDimensionPixelSize(Resource.Dimension.small_space),
                this._adapter.TypedItems));
            // Fixed size lets item changes update the list without the RecyclerView measuring
            // itself again.
            this._recyclerView.HasFixedSize = true;
            this._recyclerView.SetAdapter(this._adapter);

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.security_settings_toolbar);
            this.SetSupportActionBar(toolbar);
            this.SupportActionBar.Title = this.ViewModel.Title;
            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // Because the handler is already attached, items produced during SetUp are forwarded
            // to the adapter.
            this.ViewModel.SetUp();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribing releases this activity from the view model's event, so no updates
            // reach a destroyed adapter.
            this.ViewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property changes are ignored; the additional info text the adapter shows is
            // the value read in OnCreate.
            if (e.PropertyName == nameof(ViewModel.SettingsItems))
            {
                this._adapter.UpdateItems(this.ViewModel.SettingsItems);
            }
        }

        /// <summary>
        /// The task is not awaited, so the tap returns at once and any continuation is not tied to
        /// the UI thread.
        /// </summary>
        private void OnItemTapped(BaseSettingsItem settingsItem) =>
            this.ViewModel.OnSettingsItemTapped(settingsItem).ConfigureAwait(false);
    }
}
