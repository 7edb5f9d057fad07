/*
 * Fragment that shows the settings list in a RecyclerView and implements INavigationHubFragment by
 * supplying a white ToolbarConfiguration. OnCreateView inflates the layout and builds a
 * SettingsAdapter from the view model's SettingsItems and AdditionalInfoText. It then subscribes
 * to PropertyChanged and starts SetUp without waiting for it, so the list first shows what the
 * view model already holds and refreshes as properties change. Item taps go to
 * OnSettingsItemTapped, and OnDestroy drops the subscription.
 */
namespace SolsaVia.Droid.Views.Settings
{
    using Android.OS;
    using Android.Util;
    using Android.Views;
    using AndroidX.RecyclerView.Widget;
    using Bellalin.Mobile.Presentation.Droid.Elements.List;
    using Bellalin.Mobile.ViewModels.Mvx.Settings;
    using Bellalin.Mobile.Views.Droid.Mvx;
    using Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation;
    using Bellalin.Mobile.Views.Droid.Mvx.Settings;
    using MvvmCross.ViewModels;
    using SolsaVia.Core.ViewModels.Settings;

    public class SettingsView : BaseFragment<SettingsViewModel>, INavigationHubFragment
    {
        private RecyclerView _recyclerView;
        private SettingsAdapter _adapter;

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated with no parent, so the layout is not attached to container here; the
            // returned view is attached by the fragment framework.
            var view = inflater.Inflate(Resource.Layout.settings_view, null);

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.settings_recycler_view);
            _adapter = new SettingsAdapter(
                Activity,
                ViewModel.SettingsItems,
                item => OnItemTapped(item),
                new ElementViewHolderFactory(),
                ViewModel.AdditionalInfoText);

            _recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _recyclerView.AddItemDecoration(new SettingsItemDecoration(
                Resources.GetDimensionPixelSize(Resource.Dimension.regular_space),
                Resources.GetDimensionPixelSize(Resource.Dimension.small_space),
                _adapter.TypedItems));
            _recyclerView.HasFixedSize = true;
            _recyclerView.SetAdapter(_adapter);

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            // SetUp is started but not awaited, so OnCreateView returns right away and results
            // arrive through the handler subscribed just above.
            ViewModel.SetUp().ConfigureAwait(false);

            return view;
        }

        /// <summary>
        /// A new configuration is built on every read, so it carries the current Title.
        /// </summary>
        public ToolbarConfiguration ToolbarConfig => new ToolbarConfiguration(ToolbarTheme.White, ViewModel.Title);

        protected override string Title => ViewModel.Title;

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to either property refreshes both values in the adapter together.
            if (e.PropertyName == nameof(ViewModel.SettingsItems) || e.PropertyName == nameof(ViewModel.AdditionalInfoText))
            {
                _adapter.UpdateItems(ViewModel.SettingsItems, ViewModel.AdditionalInfoText);
            }
        }

        /// <summary>
        /// The returned task is not awaited, so the tap callback does not block.
        /// </summary>
        private void OnItemTapped(BaseSettingsItem settingsItem) =>
            ViewModel.OnSettingsItemTapped(settingsItem).ConfigureAwait(false);
    }
}
