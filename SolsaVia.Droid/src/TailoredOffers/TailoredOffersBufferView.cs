/*
 * Portrait activity that lists tailored-offer entries from its view model in a RecyclerView.
 * OnCreate sets the up-enabled toolbar and its title, then creates the adapter and attaches it to
 * the list. Next it binds the view model's DisplayData property to UpdateDisplayData, and finally
 * starts the view model's setup without waiting for it. Data reaches the adapter only through that
 * binding, each time the property changes.
 */
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.TailoredOffers;

namespace SolsaVia.Droid.Views.TailoredOffers
{
    [global::Android.App.Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class TailoredOffersBufferView : BaseSolsaViaView<TailoredOfferBufferViewModel>
    {
        /// <summary>
        /// Created in OnCreate before the binding, so UpdateDisplayData always has an adapter when
        /// the binding calls it.
        /// </summary>
        private OfferBufferAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.TailoredOffersBufferView);

            var toolbar = FindViewById<Toolbar>(Resource.Id.tailoredOffersBufferToolbar);
            SetSupportActionBar(toolbar);
            // The title and the up arrow are set only when SetSupportActionBar produced an action
            // bar.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = SolsaVia.Core.StringResources.ViewTitleStrings.OfferBufferTitle;
            }

            _adapter = new OfferBufferAdapter(this);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.tailoredOffersBufferRecyclerView);
            // When the layout has no recycler view, the adapter is still created and still gets
            // data but is never shown.
            if (recyclerView != null)
            {
                recyclerView.SetLayoutManager(new LinearLayoutManager(this));
                recyclerView.HasFixedSize = true;
                recyclerView.SetAdapter(_adapter);
            }

            Binder
                .BindPropertyToAction(new PropertyToActionBindingDescription<TailoredOfferBufferViewModel, IList<BaseDisplayData>>
                {
                    Action = UpdateDisplayData,
                    SourceObject = ViewModel,
                    SourcePropertyExpression = vm => vm.DisplayData
                });

            // Not awaited: OnCreate returns while setup runs, and its results arrive through the
            // DisplayData binding.
            ViewModel.SetUp().ConfigureAwait(false);
        }

        /// <summary>
        /// Passes the whole list through to the adapter; it makes no change notification itself.
        /// </summary>
        public void UpdateDisplayData(IList<BaseDisplayData> displayData)
        {
            _adapter.UpdateData(displayData);
        }
    }
}
