/*
 * Activity screen for turning MyDrive off. OnCreate runs once after the base has set up the view
 * model. It shows a toolbar with an up arrow, a header, explanatory text with a bolded part, and
 * an action element. That element's behaviour comes entirely from
 * ViewModel.DeactivateActionViewModel.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive
{
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyDriveDeactivateView : BaseSolsaViaView<MyDriveDeactivateViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_my_drive_deactivate);

            var toolbar = FindViewById<Toolbar>(Resource.Id.deactivate_toolbar);
            SetSupportActionBar(toolbar);

            // SupportActionBar can still be null after SetSupportActionBar, so the title and up
            // arrow are only set when it exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = SettingsStrings.DisableMyDrive;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            var title = FindViewById<TextView>(Resource.Id.label_title);
            var pageTextLabel = FindViewById<TextView>(Resource.Id.label_title2);
            var button = FindViewById<ElementActionView>(Resource.Id.view_my_drive_deactivate_action_view);

            title.Text = MyDriveStrings.DeactivateHeaderText;
            pageTextLabel.Text = MyDriveStrings.DeactivatePageText;
            // The list holds the substrings of the page text that should appear bold; here there
            // is just one.
            pageTextLabel.SetTextWithBoldSections(MyDriveStrings.DeactivatePageText, new List<string> { MyDriveStrings.DeactivateBoldPageText });

            button.SetUp(ViewModel.DeactivateActionViewModel);

        }
    }
}
