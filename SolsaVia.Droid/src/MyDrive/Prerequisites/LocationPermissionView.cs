/*
 * Prerequisite screen asking for location permission, following the same OnCreate sequence as the
 * other prerequisite activities. The difference is that the description is an ElementTextView set
 * up from ViewModel.Description rather than plain text from string resources. The title comes from
 * MyDriveStrings, the header image and the continue and skip actions from the view model, and the
 * close button runs CloseCommand.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Prerequisites;

namespace SolsaVia.Droid.Views.MyDrive.Prerequisites
{
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LocationPermissionView : BaseSolsaViaView<LocationPermissionViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_my_drive_prerequisite_location);

            var headerImage = FindViewById<ImageView>(Resource.Id.view_my_drive_prerequisite_location_header_image);
            var title = FindViewById<TextView>(Resource.Id.label_title);
            // Typed as ElementTextView, because the description is bound to a view model element
            // instead of a string.
            var description = FindViewById<ElementTextView>(Resource.Id.label_description);
            var continueButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_location_action_view_continue);
            var skipButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_location_action_view_skip);

            var closeButton = FindViewById<ImageButton>(Resource.Id.view_my_drive_prerequisite_location_button_close);
            closeButton.SetImageResource(Resource.Drawable.ic_close);
            closeButton.Click += ButtonCloseClick;

            // Precedes every read of HeaderImage, Description and the element actions below.
            ViewModel.SetUp();

            headerImage.LoadImageData(ViewModel.HeaderImage, this);
            title.Text = MyDriveStrings.LocationServicesTitle;
            description.SetUp(ViewModel.Description);
            continueButton.SetUp(ViewModel.NextElementAction);
            skipButton.SetUp(ViewModel.SkipElementAction);
        }

        private void ButtonCloseClick(object sender, EventArgs e)
        {
            // The task is not awaited; the handler returns immediately.
            ViewModel.CloseCommand.ExecuteAsync();
        }
    }
}
