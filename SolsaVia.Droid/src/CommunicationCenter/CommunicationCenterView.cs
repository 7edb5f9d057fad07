/*
 * Activity that lists communication center messages, or shows an empty-state panel when there are
 * none. OnCreate sets up the toolbar, the list with its adapter and the empty-state text, then
 * subscribes to the view model's PropertyChanged. Changes to DisplayData are pushed into the
 * adapter, and changes to HasMessages switch which of the two views is shown. The subscription is
 * removed again in OnDestroy.
 */
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Mvx.Attributes;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.CommunicationCenter;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.CommunicationCenter
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class CommunicationCenterView : BaseSolsaViaView<CommunicationCenterViewModel>
    {
        private CommunicationCenterAdapter _adapter;

        private RecyclerView _recyclerView;
        private LinearLayout _viewNoMessages;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.communication_center_view);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.CommunicationCenterTitle;
            }

            _adapter = new CommunicationCenterAdapter(this);

            _recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // Tells the list that its own size does not depend on the adapter's contents.
            _recyclerView.HasFixedSize = true;
            _recyclerView.SetAdapter(_adapter);

            _viewNoMessages = FindViewById<LinearLayout>(Resource.Id.viewNoMessages);
            _viewNoMessages.FindViewById<TextView>(Resource.Id.labelEmptyState).Text = CommunicationCenterStrings.EmptyStateMessage;

            // Subscribing last ensures the adapter and both views exist before any change
            // notification is handled.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property names are handled; other notifications are ignored.
            if (e.PropertyName == nameof(ViewModel.DisplayData))
            {
                _adapter.UpdateData(ViewModel.DisplayData);
            }
            else if (e.PropertyName == nameof(ViewModel.HasMessages))
            {
                // Invisible rather than Gone keeps the hidden view's space in the layout; the two
                // views always get opposite states.
                _recyclerView.Visibility = ViewModel.HasMessages ? ViewStates.Visible : ViewStates.Invisible;
                _viewNoMessages.Visibility = ViewModel.HasMessages ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
    }
}
