/*
 * Prerequisite screen that asks for activity recognition (motion) permission. OnCreate inflates
 * the layout, gives the close button its icon and click handler, and calls ViewModel.SetUp. It
 * then fills the header image, title and description, and binds the continue and skip action
 * elements to the view model's actions. Closing runs the view model's CloseCommand.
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
    public class ActivityRecognitionPermissionView : BaseSolsaViaView<ActivityRecognitionPermissionViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_my_drive_prerequisite_motion);

            var headerImage = FindViewById<ImageView>(Resource.Id.view_my_drive_prerequisite_motion_header_image);
            var title = FindViewById<TextView>(Resource.Id.label_title);
            var description = FindViewById<TextView>(Resource.Id.label_description);
            var continueButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_motion_action_view_continue);
            var skipButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_motion_action_view_skip);

            var closeButton = FindViewById<ImageButton>(Resource.Id.view_my_drive_prerequisite_motion_button_close);
            
            closeButton.SetImageResource(Resource.Drawable.ic_close);
            // The handler is attached once per OnCreate and never removed here.
            closeButton.Click += ButtonCloseClick;

            // Called before HeaderImage, NextElementAction and SkipElementAction are read below.
            ViewModel.SetUp();

            headerImage.LoadImageData(ViewModel.HeaderImage, this);
            title.Text = MyDriveStrings.ActivityRecognitionTitle;
            description.Text = MyDriveStrings.ActivityRecognitionDescription;
            continueButton.SetUp(ViewModel.NextElementAction);
            skipButton.SetUp(ViewModel.SkipElementAction);
        }

        private void ButtonCloseClick(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the click handler returns without waiting for
            // the close to finish.
            ViewModel.CloseCommand.ExecuteAsync();
        }
    }
}
