/*
 * Shows a scrolling list of journey cards, or an icon and label when there are none. Loading
 * starts in OnCreate, which Android calls before OnCreateView. OnCreateView then builds the list
 * and registers two callbacks: one hands DisplayData to the adapter, and the other switches
 * between the list and the empty state when IsEmpty changes.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels.MyDrive.Detail;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class MyDriveJourneysTabView : BaseFragment<MyDriveJourneysTabViewModel>
    {
        /// <summary>
        /// These views are held as fields because the binding callbacks reach them after
        /// OnCreateView returns.
        /// </summary>
        private RecyclerView _recyclerView;
        private JourneysAdapter _adapter;
        private ImageView _emptyIcon;
        private TextView _emptyLabel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.my_drive_journeys_tab, container, false);
            _emptyIcon = view.FindViewById<ImageView>(Resource.Id.my_drive_dashboard_journeys_tab_empty_icon_image_view);
            _emptyIcon.LoadImageData(ViewModel.TabIcon, Context);

            _emptyLabel = view.FindViewById<TextView>(Resource.Id.my_drive_dashboard_tab_empty_label_text_view);
            _emptyLabel.Text = ViewModel.TabDescriptionText;

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.my_drive_journeys_tab_recycler_view);
            // Must run before the DisplayData binding, because UpdateJourneys writes to _adapter.
            SetUpRecyclerView();

            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<MyDriveJourneysTabViewModel, IList<JourneyCardDisplayData>>
            {
                SourcePropertyExpression = vm => vm.DisplayData,
                SourceObject = ViewModel,
                Action = UpdateJourneys
            });

            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<MyDriveJourneysTabViewModel, bool>
            {
                SourcePropertyExpression = vm => vm.IsEmpty,
                SourceObject = ViewModel,
                Action = UpdateElementVisibility
            });

            return view;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The returned task is not awaited, so OnCreate returns before SetUp finishes.
            ViewModel.SetUp().ConfigureAwait(false);
        }

        private void SetUpRecyclerView()
        {
            _adapter = new JourneysAdapter(Context);
            _recyclerView.SetAdapter(_adapter);
            _recyclerView.SetLayoutManager(new LinearLayoutManager(Context));

            // GetDimension returns pixels as a float, and the cast truncates it; for example,
            // 12.75 becomes 12.
            var topMargin = (int)Resources.GetDimension(Resource.Dimension.my_drive_dashboard_page_control_margin_top);
            _recyclerView.AddItemDecoration(new VerticalListSpaceItemDecoration(topMargin));
        }

        private void UpdateJourneys(IList<JourneyCardDisplayData> journeys)
        {
            _adapter.Journeys = journeys;
        }

        /// <summary>
        /// The list and the empty-state pair always take opposite visibility. Gone, rather than
        /// Invisible, means the hidden views take no layout space.
        /// </summary>
        private void UpdateElementVisibility(bool isEmpty)
        {
            _recyclerView.Visibility = isEmpty ? ViewStates.Gone : ViewStates.Visible;
            _emptyIcon.Visibility = isEmpty ? ViewStates.Visible : ViewStates.Gone;
            _emptyLabel.Visibility = isEmpty ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
