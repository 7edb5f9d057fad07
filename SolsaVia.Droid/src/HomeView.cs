/*
 * Home tab fragment that shows the view model's display-data sections as cards in a vertical
 * RecyclerView. OnCreateView builds the adapter sized to the screen width and binds the view
 * model's DisplayDataViewModel to this fragment's HomeDisplayDataViewModel. It then starts the
 * view model's setup with the fragment as the section listener. Data reaches the list in two ways:
 * a new display-data view model arrives through the binding setter, and any later add, remove,
 * update or move arrives through the listener callbacks. Each of these rebuilds the whole adapter
 * data set, not single rows.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Cards;
using Bellalin.Mobile.Presentation.Droid.Cards.ViewHolders;
using Bellalin.Mobile.Presentation.Droid.Home;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation;
using AndroidX.RecyclerView.Widget;
using SolsaVia.Core.ViewModels;
using SolsaVia.Core.ViewModels.DisplayData;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace SolsaVia.Droid.Views
{
    public class HomeView : BaseFragment<HomeViewModel>, IDisplayDataSectionCollectionListener, INavigationHubFragment
    {
        private IHomeDisplayDataViewModel _homeDisplayDataViewModel;
        /// <summary>
        /// Created in OnCreateView. Both the HomeDisplayDataViewModel setter and Update use it, so
        /// neither may run before the view is created.
        /// </summary>
        private CardRecyclerViewAdapter _adapter;

        /// <summary>
        /// Returns a new configuration on every read, always with the no-title theme.
        /// </summary>
        public ToolbarConfiguration ToolbarConfig => new ToolbarConfiguration(ToolbarTheme.NoTitle);

        public IHomeDisplayDataViewModel HomeDisplayDataViewModel
        {
            get => _homeDisplayDataViewModel;
            set
            {
                _homeDisplayDataViewModel = value;
                if (_homeDisplayDataViewModel != null)
                {
                    // Like Update, this replaces the data and calls NotifyDataSetChanged.
                    _adapter.UpdateData(_homeDisplayDataViewModel.DisplayDataSectionCollection.Sections);
                    _adapter.NotifyDataSetChanged();
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.HomeTabView, container, false);

            // Card width comes from the full display width in pixels, not from the width of the
            // container.
            var displayMetrics = new Android.Util.DisplayMetrics();
            Activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
            var width = displayMetrics.WidthPixels;
            _adapter = new CardRecyclerViewAdapter(Context, width);

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.home_recyclerview);

            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.AddItemDecoration(new VerticalListSpaceItemDecoration(
                Resources.GetDimensionPixelSize(Resource.Dimension.spacing_large), false));
            recyclerView.HasFixedSize = true;
            recyclerView.SetAdapter(_adapter);

            // The adapter is created above, before this binding is set up, because the bound
            // setter writes to the adapter as soon as the value arrives.
            Binder.BindPropertyToProperty(new PropertyToPropertyBindingDescription<HomeViewModel, HomeView, IHomeDisplayDataViewModel>
            {
                DestinationObject = this,
                DestinationPropertyExpression = v => v.HomeDisplayDataViewModel,
                SourceObject = ViewModel,
                SourcePropertyExpression = vm => vm.DisplayDataViewModel
            });

            // SetUp is started but not awaited, so the view returns before setup finishes. Its
            // results then reach the list through the binding and the listener methods below.
            ViewModel.SetUp(this).ConfigureAwait(false);

            return view;
        }

        /// <summary>
        /// Every listener overload ignores its index and item arguments and reloads the full
        /// section list. A move or a single-item change therefore costs as much as a full refresh.
        /// </summary>
        public void OnAdd(int index, DisplayDataSection sectionData)
        {
            Update();
        }

        public void OnAdd(int sectionIndex, int itemIndex, BaseDisplayData displayData)
        {
            Update();
        }
        public void OnRemove(int index, DisplayDataSection sectionData)
        {
            Update();
        }
        public void OnRemove(int sectionIndex, int itemIndex, BaseDisplayData displayData)
        {
            Update();
        }
        public void OnUpdate(int index, DisplayDataSection sectionData)
        {
            Update();
        }
        public void OnUpdate(int sectionIndex, int itemIndex, BaseDisplayData displayData)
        {
            Update();
        }
        public void OnMove(int oldIndex, int newIndex, DisplayDataSection sectionData)
        {
            Update();
        }
        public void OnMove(int sectionIndex, int oldItemIndex, int newItemIndex, BaseDisplayData displayData)
        {
            Update();
        }

        /// <summary>
        /// Skips the refresh when no display-data view model is set yet or its Sections is null, so
        /// events that come early are dropped. The next event or binding update reloads everything.
        /// </summary>
        private void Update()
        {
            if (_homeDisplayDataViewModel?.DisplayDataSectionCollection.Sections != null)
            {
                _adapter.UpdateData(_homeDisplayDataViewModel.DisplayDataSectionCollection.Sections);
                _adapter.NotifyDataSetChanged();
            }
        }
    }
}
