/*
 * Activity that lists documents in a vertical RecyclerView. OnCreate picks the theme and layout
 * from the view model's pension-journey flag, then sets up the toolbar with an up arrow and builds
 * the adapter and list spacing. Last, it binds the view model's DisplayData, so each new value
 * reaches the adapter through UpdateDisplayData. The adapter has to exist before that binding is
 * made, because the callback writes into it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.Views.Droid.Mvx.DisplayData;
using Bellalin.Mobile.Views.Droid.Mvx.Documents;
using SolsaVia.Core.ViewModels.Documents;

namespace SolsaVia.Droid.Views.Documents
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DocumentsView : BaseSolsaViaView<DocumentsViewModel>
    {
        private DocumentsAdapter _adapter;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // The theme is set before SetContentView so that the inflated layout takes the chosen
            // style. A pension journey gets the secondary theme and layout, and every other
            // journey gets the primary ones.
            if (ViewModel.IsPensionJourney)
            {
                SetTheme(Resource.Style.Theme_Secondary);
                SetContentView(Resource.Layout.secondary_documents_view);
            }
            else
            {
                SetTheme(Resource.Style.Theme_Primary);
                SetContentView(Resource.Layout.documents_view);
            }

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = DocumentsStrings.DocumentsTitle;
            }

            _adapter = new DocumentsAdapter(this);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The decoration gets two dimension resources, converted to pixels: the list's top and
            // bottom padding and the data padding.
            recyclerView.AddItemDecoration(new DisplayDataItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.ListBackgroundTopBottomPadding),
                Resources.GetDimensionPixelSize(Resource.Dimension.ListDataPadding)));
            recyclerView.HasFixedSize = true;
            recyclerView.SetAdapter(_adapter);

            Binder.BindPropertyToAction(vm => vm.DisplayData, UpdateDisplayData);
        }

        private void UpdateDisplayData(IList<BaseDisplayData> displayData)
        {
            // A null list is ignored, and the adapter keeps showing its previous items.
            if (displayData != null)
            {
                _adapter.UpdateData(displayData);
            }
        }
    }
}
