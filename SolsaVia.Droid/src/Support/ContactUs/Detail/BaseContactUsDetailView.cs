/*
 * Shared activity for the contact-us detail screens. It sets up the toolbar and a vertical
 * RecyclerView, then feeds the view model's Sections into a ContactUsDetailAdapter each time that
 * property changes.
 */
using System.ComponentModel;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid;
using MvvmCross.ViewModels;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;

namespace SolsaVia.Droid.Views.Support.ContactUs.Detail
{
    public class BaseContactUsDetailView<TViewModel> : BaseSolsaViaView<TViewModel> where TViewModel : BaseContactUsDetailViewModel
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ContactUsDetailLayout);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.list_view);
                
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.HasFixedSize = true;

            // The adapter starts with zero rows and fills only once the view model raises a change
            // for Sections.
            _adapter = new ContactUsDetailAdapter(this);
            recyclerView.SetAdapter(_adapter);

            // Subscribing before SetUp means a Sections change raised during SetUp still reaches
            // the adapter.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.SetUp();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Detaching the handler stops the view model from calling into this finished activity.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BaseContactUsDetailViewModel.Sections))
            {
                _adapter.UpdateData(ViewModel.Sections);
            }
        }

        private ContactUsDetailAdapter _adapter;
    }
}
