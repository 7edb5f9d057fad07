/*
 * Activity that shows the outcome of a photo verification. It sets up the toolbar, then binds the
 * header text and the primary button's text and action. The secondary button is shown and bound
 * only when the view model has a secondary action. An icon is loaded by resource name when one
 * matches. The body text is made clickable using the contact phone number and the contact action.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Helpers;
using Bellalin.Mobile.ViewModels.Binding;
using Google.Android.Material.Button;
using MvvmCross.Platforms.Android.Views;
using SolsaVia.Core.ViewModels.Account.Authentication;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class PhotoVerificationResultView : BaseSolsaViaView<PhotoVerificationResultViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            // The layout is inflated before any FindViewById call so the lookups below find their
            // views.
            SetContentView(Resource.Layout.PhotoVerificationResultView);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            var descriptionTextView = FindViewById<TextView>(Resource.Id.descriptionTextView);
            var primaryActionButton = FindViewById<MaterialButton>(Resource.Id.primaryActionButton);
            var secondaryActionButton = FindViewById<MaterialButton>(Resource.Id.secondaryActionButton);

            BindingBuilder.Using<TextView, PhotoVerificationResultViewModel>()
                .Bind(descriptionTextView)
                .To(ViewModel, x => x.Header)
                .Apply();

            BindingBuilder.Using<Button, PhotoVerificationResultViewModel>()
                .Bind(primaryActionButton)
                .To(ViewModel, x => x.PrimaryActionText)
                .Apply();

            BindingBuilder.Using<Button, PhotoVerificationResultViewModel>()
               .Bind(primaryActionButton)
               .To(ViewModel, x => x.PrimaryAction)
               .Apply();

            // This check runs once at creation, so a SecondaryAction set later leaves the button
            // hidden and unbound.
            if (ViewModel.SecondaryAction != null)
            {
                BindingBuilder.Using<Button, PhotoVerificationResultViewModel>()
                    .Bind(secondaryActionButton)
                    .To(ViewModel, x => x.SecondaryActionText)
                    .Apply();

                BindingBuilder.Using<Button, PhotoVerificationResultViewModel>()
                   .Bind(secondaryActionButton)
                   .To(ViewModel, x => x.SecondaryAction)
                   .Apply();

                secondaryActionButton.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                // Gone rather than Invisible, so the hidden button takes up no layout space.
                secondaryActionButton.Visibility = Android.Views.ViewStates.Gone;
            }

            // If no drawable matches IconName, the image view is left unchanged and keeps whatever
            // the layout gives it.
            if (Resources.TryGetDrawableByName(this, ViewModel.IconName, out var drawable))
            {
                var imageView = FindViewById<ImageView>(Resource.Id.apvResultIVImage);
                imageView.SetImageDrawable(drawable);
            }

            // Passes the body text, the contact phone number and the contact action to the
            // clickable text setup.
            FindViewById<TextView>(Resource.Id.detailsProductDescriptionTV)
                 .SetUpClickableTextView(ViewModel.BodyText, ViewModel.ContactUsPhoneNumber, ViewModel.ContactUsAction);

        }
    }
}
