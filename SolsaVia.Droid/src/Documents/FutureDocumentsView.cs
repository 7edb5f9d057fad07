/*
 * Activity showing future documents with a fixed primary theme and the standard documents layout.
 * It calls the view model's SetUp before building the toolbar and list. It then reads DisplayData
 * once, at the end of OnCreate, instead of binding it. Nothing here pushes later changes of that
 * property into the adapter.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.Views.Droid.Mvx.Documents;
using Bellalin.Mobile.Presentation.Droid;
using SolsaVia.Core.ViewModels.Documents;

namespace SolsaVia.Droid.Views.Documents
{
    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FutureDocumentsView : BaseSolsaViaView<FutureDocumentsViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            ViewModel.SetUp();

            SetContentView(Resource.Layout.documents_view);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = DocumentsStrings.FutureDocuments;
            }

            // Kept in a local variable, because the list is filled only once, below.
            DocumentsAdapter adapter = new DocumentsAdapter(this);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.HasFixedSize = true;
            // Only a first-item spacing decoration is added, sized from the list's top and bottom
            // padding.
            recyclerView.AddItemDecoration(new FirstItemListSpaceItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.ListBackgroundTopBottomPadding)));
            recyclerView.SetAdapter(adapter);
            adapter.UpdateData(ViewModel.DisplayData);
        }
    }
}
