/*
 * Shows the offer buffer as a vertical list in a portrait activity with an up-enabled toolbar. It
 * runs the view model's setup first and then copies DisplayData into a new adapter once, with no
 * binding.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Container;
using Bellalin.Mobile.Presentation.Droid.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Support;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Offers;
using SolsaVia.Droid.CustomViews;

namespace SolsaVia.Droid.Views.Offers
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class OfferBufferView : BaseSolsaViaView<OfferBufferViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.View_Offers_OfferBuffer);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.OfferBufferTitle;
            }

            // Runs before DisplayData is read below, so the list reflects whatever setup has
            // assigned by then.
            ViewModel.SetUp();

            RecyclerView offerBufferViewContent = FindViewById<RecyclerView>(Resource.Id.offerBufferViewContent);
            // When the RecyclerView is missing, no adapter is created and DisplayData is never
            // read.
            if (offerBufferViewContent != null)
            {
                OfferBufferAdapter offerBufferAdapter = new OfferBufferAdapter(this);
                offerBufferViewContent.SetLayoutManager(new LinearLayoutManager(this));
                offerBufferViewContent.HasFixedSize = true;
                offerBufferViewContent.SetAdapter(offerBufferAdapter);
                
                // A single read: later changes to DisplayData are not pushed into this adapter by
                // anything in this activity.
                offerBufferAdapter.UpdateData(ViewModel.DisplayData);
            }
        }
    }
}
