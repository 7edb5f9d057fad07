/*
 * Prerequisite screen about battery optimisation for MyDrive, built the same way as the other
 * prerequisite activities. It inflates the layout, wires a close button, calls ViewModel.SetUp and
 * then binds the header image, the title and description strings, and the continue and skip
 * elements. Which actions continue and skip perform is defined by the view model's element
 * actions. The close button triggers CloseCommand.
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
    public class BatteryOptimizationView : BaseSolsaViaView<BatteryOptimizationViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_my_drive_prerequisite_battery_optimization);

            var headerImage = FindViewById<ImageView>(Resource.Id.view_my_drive_prerequisite_battery_optimization_header_image);
            var title = FindViewById<TextView>(Resource.Id.label_title);
            var description = FindViewById<TextView>(Resource.Id.label_description);
            var continueButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_battery_optimization_action_view_continue);
            var skipButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_battery_optimization_action_view_skip);
            var closeButton = FindViewById<ImageButton>(Resource.Id.view_my_drive_prerequisite_battery_optimization_button_close);

            closeButton.SetImageResource(Resource.Drawable.ic_close);
            closeButton.Click += ButtonCloseClick;

            // Comes before the view model's header image and element actions are read a few lines
            // down.
            ViewModel.SetUp();

            // Passing the activity as context lets the extension resolve the image data.
            headerImage.LoadImageData(ViewModel.HeaderImage, this);
            title.Text = MyDriveStrings.BatteryOptimizationTitle;
            description.Text = MyDriveStrings.BatteryOptimizationDescription;
            continueButton.SetUp(ViewModel.NextElementAction);
            skipButton.SetUp(ViewModel.SkipElementAction);
        }

        private void ButtonCloseClick(object sender, EventArgs e)
        {
            // Fire-and-forget: the task from ExecuteAsync is dropped, and the handler does not
            // wait for it.
            ViewModel.CloseCommand.ExecuteAsync();
        }
    }
}
