/*
 * Activity listing previous-year documents with the secondary theme and layout, titled from the
 * view model's Title. It builds the same vertical list and spacing decoration as the main
 * documents screen. It binds DisplayData, so each change goes through UpdateDisplayData into the
 * adapter.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.Views.Droid.Mvx.DisplayData;
using Bellalin.Mobile.Views.Droid.Mvx.Documents;
using SolsaVia.Core.ViewModels.Documents;

namespace SolsaVia.Droid.Views.Documents
{
    [Activity(Theme = "@style/Theme.Secondary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PreviousYearDocumentsView : BaseSolsaViaView<PreviousYearDocumentsViewModel>
    {
        private DocumentsAdapter _adapter;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.secondary_documents_view);
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The title is read once here. Nothing here binds it, so a later change on the
                // view model leaves the toolbar unchanged.
                SupportActionBar.Title = ViewModel.Title;
            }

            // Created before the binding below, which writes into it on each DisplayData change.
            _adapter = new DocumentsAdapter(this);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.AddItemDecoration(new DisplayDataItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.ListBackgroundTopBottomPadding),
                Resources.GetDimensionPixelSize(Resource.Dimension.ListDataPadding)));
            recyclerView.HasFixedSize = true;
            recyclerView.SetAdapter(_adapter);

            Binder.BindPropertyToAction(vm => vm.DisplayData, UpdateDisplayData);
        }

        private void UpdateDisplayData(IList<BaseDisplayData> displayData)
        {
            // Null lists are skipped, so the adapter keeps whatever it showed last.
            if (displayData != null)
            {
                _adapter.UpdateData(displayData);
            }
        }
    }
}
