/*
 * Shows the terms and conditions step of onboarding. It sets the title from MyDriveStrings and
 * binds the close button, the links text, the permissions checkbox and the get started button to
 * MyDriveTermsAndConditionsViewModel. It also loads the header image whenever the view model's
 * HeaderImage changes. Unlike the onboarding carousel, it registers all bindings first and calls
 * ViewModel.SetUp last.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Onboarding;

namespace SolsaVia.Droid.Views.MyDrive.Onboarding
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class MyDriveTermsAndConditionsView : BaseSolsaViaView<MyDriveTermsAndConditionsViewModel>
    {
        /// <summary>
        /// Kept as a field because UpdateHeaderImage loads into it whenever HeaderImage changes,
        /// after OnCreate has returned.
        /// </summary>
        ImageView _imageMyDriveTermsAndConditions;
        TextView _labelTermsAndConditionsTitle;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.MyDriveTermsAndConditionsView);

            _imageMyDriveTermsAndConditions = FindViewById<ImageView>(Resource.Id.imageMyDriveTermsAndConditions);

            _labelTermsAndConditionsTitle = FindViewById<TextView>(Resource.Id.labelTermsAndConditionsTitle);
            // The title comes straight from the string resources rather than through a binding, so
            // it is set once here.
            _labelTermsAndConditionsTitle.Text = MyDriveStrings.OnboardingTermsAndConditionsHeader;

            var termsAndConditionsLinks = FindViewById<ElementLinksView>(Resource.Id.termsAndConditionsLinks);
            var acceptPermissionsCheckBox = FindViewById<ElementCheckBoxView>(Resource.Id.checkBoxPermissionsTermsAndConditions);
            var actionButton = FindViewById<ElementActionView>(Resource.Id.actionButtonGetStarted);

            var buttonClose = FindViewById<ImageButton>(Resource.Id.buttonNavigationClose);
            buttonClose.SetImageResource(Resource.Drawable.ic_close);

            // Close is bound to CloseAction directly, whereas the carousel screen runs that
            // command from a Click handler.
            BindingBuilder.Using<ImageButton, MyDriveTermsAndConditionsViewModel>()
            .Bind(buttonClose)
            .To(ViewModel, x => x.CloseAction)
            .Apply();

            BindingBuilder.Using<ElementLinksView, MyDriveTermsAndConditionsViewModel>()
            .Bind(termsAndConditionsLinks)
            .To(ViewModel, x => x.FindOutMoreBodyWithLinks)
            .Apply();

            BindingBuilder.Using<ElementCheckBoxView, MyDriveTermsAndConditionsViewModel>()
            .Bind(acceptPermissionsCheckBox)
            .To(ViewModel, x => x.AcceptPermissionsCheckBox)
            .Apply();

            BindingBuilder.Using<ElementActionView, MyDriveTermsAndConditionsViewModel>()
                .Bind(actionButton)
                .To(ViewModel, x => x.GetStartedElementAction)
                .Apply();

            Binder.BindPropertyToAction(new Bellalin.Mobile.ViewModels.Binding.PropertyToActionBindingDescription<MyDriveTermsAndConditionsViewModel, Bellalin.Mobile.Presentation.Elements.ImageData>()
            {
                Action = UpdateHeaderImage,
                SourceObject = ViewModel,
                SourcePropertyExpression = vm => ViewModel.HeaderImage
            });

            // SetUp comes after every binding above, so the bound views and UpdateHeaderImage are
            // already registered when it runs.
            ViewModel.SetUp();
        }

        void UpdateHeaderImage(Bellalin.Mobile.Presentation.Elements.ImageData imageData)
        {
            // A null image is skipped, leaving whatever the image view already shows.
            if (imageData != null)
            {
                _imageMyDriveTermsAndConditions.LoadImageData(imageData, this);
            }
        }
    }
}
