/*
 * Portrait detail screen that sets its layout directly and installs a toolbar with an up arrow and
 * no title. It then fills a title, body text and button label from fixed string resources and
 * loads an image from the view model. ViewModel.SetUp is called before ViewModel.Icon is read, and
 * the action button is bound to the contact-us command last.
 */
using Android.App;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Views.Droid.Mvx;
using Google.Android.Material.Button;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class PortcullisDetectedDetailView : BaseView<PortcullisDetectedDetailViewModel>
    {
        protected override void OnCreate(global::Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.PortcullisDetectedDetailView);

            var toolbar = FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            // The null-conditional calls skip both settings if no action bar was installed.
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar?.SetDisplayShowTitleEnabled(false);

            var detailsCrossedImageView = FindViewById<ImageView>(Resource.Id.details_crossed_image_view);
            var detailsTitleTextView = FindViewById<TextView>(Resource.Id.details_title_text_view);
            var detailsInformationTextView = FindViewById<TextView>(Resource.Id.details_information_text_view);
            var actionButton = FindViewById<MaterialButton>(Resource.Id.action_button);

            // Runs before ViewModel.Icon is read below.
            ViewModel.SetUp();

            // Header, body and button texts come from static string resources rather than from the
            // view model.
            detailsTitleTextView.Text = PortcullisStrings.Header;
            detailsInformationTextView.Text = PortcullisStrings.Body;
            actionButton.Text = SupportStrings.ContactUs;

            // Loads the view model's icon into the crossed image view, passing this activity as
            // the context.
            detailsCrossedImageView.LoadImageData(ViewModel.Icon, this, true);
            
            // A tap on the action button runs ContactUsCommand.
            BindingBuilder.Using<Button, PortcullisDetectedDetailViewModel>()
                .Bind(actionButton)
                .To(vm => vm.ContactUsCommand)
                .Apply();
        }
    }
}
