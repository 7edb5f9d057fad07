/*
 * A generic detail fragment that inflates the product-detail layout and listens to its view model.
 * It refreshes the embedded DetailsView each time DisplayModel changes. It subscribes in
 * OnCreateView and unsubscribes in OnDestroyView, so the handler lives only as long as the view.
 */
using System.ComponentModel;
using Android.Views;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Presentation.Droid.Details;
using SolsaVia.Core.ViewModels.Products.Detail;
using SolsaVia.Droid.Views.Fragments;

namespace SolsaVia.Droid.Views.Products.Detail
{
    public class BaseDetailView<TViewModel> : BaseSolsaViaFragment<TViewModel>
        where TViewModel : BaseDetailViewModel
    {
        private DetailsView _detailsView;

        protected override string Title => ViewModel.Title;

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.fragment_product_detail, container, false);

            _detailsView = view.FindViewById<DetailsView>(Resource.Id.detailsView);

            // Subscribing before SetUp means a DisplayModel change raised during SetUp still
            // reaches the details view.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.SetUp();

            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Virtual so that subclasses can react to further properties. Here only DisplayModel
        /// re-initializes the details view.
        /// </summary>
        protected virtual void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.DisplayModel))
            {
                _detailsView.Initialize(ViewModel.DisplayModel);
            }
        }
    }
}
