/*
 * Shows an offer's eligibility criteria as a vertical list in a portrait activity whose toolbar
 * has an up arrow. OnCreate builds an OfferBufferAdapter, attaches it to the RecyclerView, binds
 * the view model's DisplayData to UpdateDisplayData and only then starts setup. Later changes to
 * DisplayData reach the adapter through that binding.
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
    public class OfferEligibilityCriteriaView : BaseSolsaViaView<OfferEligibilityCriteriaViewModel>
    {
        /// <summary>
        /// Set in OnCreate before the binding is registered, so UpdateDisplayData always has an
        /// adapter to forward to.
        /// </summary>
        private OfferBufferAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.View_Offers_OfferEligibilityCriteria);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // The title and up arrow are applied only when a support action bar exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.EligibilityCriteriaTitle;
            }

            _adapter = new OfferBufferAdapter(this);

            var eligibilityCriteriaBufferContent = FindViewById<RecyclerView>(Resource.Id.eligibilityCriteriaBufferContent);

            // Without this RecyclerView the adapter still receives data through the binding but is
            // never displayed.
            if (eligibilityCriteriaBufferContent != null)
            {
                eligibilityCriteriaBufferContent.SetLayoutManager(new LinearLayoutManager(this));
                eligibilityCriteriaBufferContent.SetAdapter(_adapter);
                // Tells RecyclerView that item changes never resize the list itself, so updates
                // skip a full relayout.
                eligibilityCriteriaBufferContent.HasFixedSize = true;
            }

            #pragma warning disable 4014
            //We dont require this to return to view as viewmodel is controlling the state of the view
            Binder.BindPropertyToAction(new PropertyToActionBindingDescription<OfferEligibilityCriteriaViewModel, IList<BaseDisplayData>>
                                                    {
                                                        Action = UpdateDisplayData,
                                                        SourceObject = ViewModel,
                                                        SourcePropertyExpression = vm => vm.DisplayData
                                                    });
            // Setup starts after the binding exists, so any DisplayData it assigns is already
            // observed.
            ViewModel.SetUp().ConfigureAwait(false);
            #pragma warning restore 4014
        }

        /// <summary>
        /// Called with the whole list on each change of the bound property, and passes it to the
        /// adapter as is.
        /// </summary>
        private void UpdateDisplayData(IList<BaseDisplayData> displayData)
        {
            _adapter.UpdateData(displayData);
        }
    }
}
