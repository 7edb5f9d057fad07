/*
 * Portrait welcome screen for signed-out users. OnCreate sets the layout, labels the login,
 * register and retrieve-quote buttons from string resources, and binds each button to its view
 * model command. It then builds a horizontal carousel of product offers and starts the view
 * model's set-up without waiting for it. The carousel adapter starts from the current
 * ProspectOffers and is given fresh data whenever the view model reports a change to that
 * property, so SetUpCarousel and the change handler share the adapter field.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Carousel;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Views.Droid.Mvx;
using Google.Android.Material.Button;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class WelcomeView : BaseSolsaViaView<WelcomeViewModel>
    {
        /// <summary>
        /// Assigned in SetUpCarousel and written to by the property-changed handler, so the handler
        /// must not be subscribed before this field is set.
        /// </summary>
        private SingleProductOfferViewAdapter _singleProductViewAdapter;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.AccountWelcomeView);
            
            var loginButton = FindViewById<MaterialButton>(Resource.Id.logged_out_login_button);
            var btnRegister = FindViewById<MaterialButton>(Resource.Id.btn_register);
            var btnQuote = FindViewById<MaterialButton>(Resource.Id.btn_quote);

            // Button labels come from static string resources, not from the view model.
            loginButton.Text = AccountStrings.Login;
            btnRegister.Text = AccountStrings.Register;
            btnQuote.Text = AccountStrings.RetrieveQuote;

            // Each button is bound separately to its own command, so a tap on login, register or
            // retrieve-quote runs LoginCommand, RegisterCommand or RetrieveQuoteCommand.
            BindingBuilder.Using<Button, WelcomeViewModel>()
                .Bind(loginButton)
                .To(vm => vm.LoginCommand)
                .Apply();
           
            BindingBuilder.Using<Button, WelcomeViewModel>()
                .Bind(btnRegister)
                .To(vm => vm.RegisterCommand)
                .Apply();
            
             BindingBuilder.Using<Button, WelcomeViewModel>()
                .Bind(btnQuote)
                .To(vm => vm.RetrieveQuoteCommand)
                .Apply();
              
              // Runs before SetUp starts, so any ProspectOffers change raised during set-up
              // reaches an adapter and handler that already exist.
              SetUpCarousel();
              
              // The returned task is not awaited, so OnCreate finishes while set-up continues, and
              // new offers arrive through the property-changed handler.
              ViewModel.SetUp().ConfigureAwait(false);
        }
             
        private void SetUpCarousel()
        {
            var productOffersTextView = FindViewById<TextView>(Resource.Id.textview_product_offers);
            var productOffersRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerview_product_offers);
             
              // The carousel heading is a fixed string resource.
              productOffersTextView.Text = ProspectStrings.FeaturedProducts;
                            
              // Turns on horizontal snap scrolling, passing the card_peek_amount dimension
              // converted to pixels.
              productOffersRecyclerView.SetHorizontalSnapScrolling(Resources.GetDimensionPixelSize(Resource.Dimension.card_peek_amount));
              var metrics = new DisplayMetrics();
              // The screen width in pixels is read from the default display and passed to the
              // adapter together with the current offers.
              WindowManager.DefaultDisplay.GetMetrics(metrics);
              var deviceWidth = metrics.WidthPixels;
              _singleProductViewAdapter = new SingleProductOfferViewAdapter(deviceWidth, ViewModel.ProspectOffers);
              productOffersRecyclerView.SetAdapter(_singleProductViewAdapter);

              // Subscribed only after the adapter is assigned, because the handler writes to the
              // adapter field.
              ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

               private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property changes are ignored; only a ProspectOffers change updates the
            // carousel.
            if (e.PropertyName == nameof(ViewModel.ProspectOffers))
            {
                // Gives the existing adapter the view model's current list by setting Data, rather
                // than building a new adapter.
                _singleProductViewAdapter.Data = ViewModel.ProspectOffers;
            }
        }
    }
}
