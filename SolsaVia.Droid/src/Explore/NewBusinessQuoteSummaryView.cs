/*
 * Shows a saved quote's summary as a list. OnCreate sets the layout and toolbar, attaches the
 * adapter to the RecyclerView, binds the view model's DisplayData to this activity's DisplayData,
 * then starts the view model's SetUp. Every value that reaches the DisplayData setter is passed to
 * the adapter, and the whole list is redrawn.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core;
using SolsaVia.Core.ViewModels.Explore;

namespace SolsaVia.Droid.Views.Explore
{
    [Activity(Theme = "@style/Theme.Secondary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewBusinessQuoteSummaryView : BaseSolsaViaView<NewBusinessQuoteSummaryViewModel>
    {
        private IList<Bellalin.Mobile.ViewModels.DisplayData.BaseDisplayData> _displayData;
        public IList<Bellalin.Mobile.ViewModels.DisplayData.BaseDisplayData> DisplayData
        {
            get { return _displayData; }
            // Setting this property, as the binding does, rebuilds the adapter's rows, so the
            // adapter must already exist.
            set
            {
                _displayData = value;
                UpdateDisplayData(_displayData);
            }
        }

        private NewBusinessQuoteSummaryAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_new_business_quote_summary);

            var toolbar = FindViewById<Toolbar>(Resource.Id.my_toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = Core.StringResources.NewBusinessQuotesStrings.SavedQuoteDetailsTitle;
            }

            // The adapter is created before the binding below, because a value delivered by the
            // binding calls UpdateDisplayData, which uses _adapter.
            _adapter = new NewBusinessQuoteSummaryAdapter(this);

            var recyclerViewDisplayData = FindViewById<RecyclerView>(Resource.Id.recyclerViewQuoteSummary);
            recyclerViewDisplayData.SetLayoutManager(new LinearLayoutManager(this));
            // Tells the RecyclerView that its own size does not depend on the adapter's contents.
            recyclerViewDisplayData.HasFixedSize = true;
            recyclerViewDisplayData.SetAdapter(_adapter);

            Binder.BindPropertyToProperty(new PropertyToPropertyBindingDescription<NewBusinessQuoteSummaryViewModel, NewBusinessQuoteSummaryView, IList<Bellalin.Mobile.ViewModels.DisplayData.BaseDisplayData>>
            {
                DestinationObject = this,
                SourceObject = ViewModel,
                SourcePropertyExpression = (vm) => ViewModel.DisplayData,
                DestinationPropertyExpression = (v) => v.DisplayData
            });

            // SetUp is not awaited, so OnCreate returns before it finishes, and its data arrives
            // later through the DisplayData binding.
            ViewModel.SetUp().ConfigureAwait(false);
        }

        private void UpdateDisplayData(IList<Bellalin.Mobile.ViewModels.DisplayData.BaseDisplayData> displayData)
        {
            _adapter.SetUp(displayData);
            // SetUp only replaces the adapter's list, so without this notify the RecyclerView
            // keeps showing the old rows.
            _adapter.NotifyDataSetChanged();
        }
    }
}
