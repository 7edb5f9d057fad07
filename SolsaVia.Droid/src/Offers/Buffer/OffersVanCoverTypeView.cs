/*
 * Lists the van cover types of an offer in a portrait activity titled with the offer buffer title.
 * OnCreate creates the adapter, wires it to the RecyclerView, binds DisplayData to
 * UpdateDisplayData and then calls SetUp. Each value the bound property takes later is handed on
 * to the adapter.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Support;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Offers;
using System;
using System.Collections.Generic;

namespace SolsaVia.Droid.Views.Offers.Buffer
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class OffersVanCoverTypeView : BaseSolsaViaView<OffersVanCoverTypeViewModel>
    {
        /// <summary>
        /// Created before the binding, so the bound callback can use it from the first update.
        /// </summary>
        private OfferBufferAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.View_Offers_OffersVanCoverType);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // The toolbar title and up arrow are set only if the support action bar is present.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.OfferBufferTitle;
            }

            _adapter = new OfferBufferAdapter(this);

            var offerBufferVanCoverBufferContent = FindViewById<RecyclerView>(Resource.Id.vanCoverTypeContent);

            // If this RecyclerView is absent, data still reaches the adapter but nothing is shown.
            if (offerBufferVanCoverBufferContent != null)
            {
                offerBufferVanCoverBufferContent.SetLayoutManager(new LinearLayoutManager(this));
                offerBufferVanCoverBufferContent.HasFixedSize = true;
                offerBufferVanCoverBufferContent.SetAdapter(_adapter);
            }

            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<OffersVanCoverTypeViewModel, IList<BaseDisplayData>>
                                                    {
                                                        Action = UpdateDisplayData,
                                                        SourceObject = ViewModel,
                                                        SourcePropertyExpression = vm => vm.DisplayData
                                                    });
            // Called after the binding is in place, so DisplayData values set during setup pass
            // through UpdateDisplayData.
            ViewModel.SetUp();
        }

        /// <summary>
        /// Receives the full list on each change and replaces the adapter's data with it.
        /// </summary>
        public void UpdateDisplayData(IList<BaseDisplayData> displayData)
        {
            _adapter.UpdateData(displayData);
        }
    }
}
