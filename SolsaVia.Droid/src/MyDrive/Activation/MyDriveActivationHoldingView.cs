/*
 * A portrait activity shows the MyDrive activation holding screen in the shared v_my_drive_text
 * layout. Only the header image comes from the view model; the title and description are fixed
 * strings from MyDriveStrings.
 */
using Android.App;
using Android.OS;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.MyDrive.Activation;
using SolsaVia.Droid.Views.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive.Activation
{
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyDriveActivationHoldingView : BaseSolsaViaView<MyDriveActivationHoldingViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.v_my_drive_text);
            // The views are looked up after SetContentView, because before it FindViewById finds
            // nothing.
            var image = FindViewById<Android.Widget.ImageView>(Resource.Id.v_my_drive_text_iv_header);
            var textTitle = FindViewById<Android.Widget.TextView>(Resource.Id.v_my_drive_text_tv_title);
            var textDescription = FindViewById<Android.Widget.TextView>(Resource.Id.v_my_drive_text_tv_description);
            image.LoadImageData(ViewModel.HeaderImage, this, true);
            textTitle.Text = MyDriveStrings.ActivationHoldingTitle;
            textDescription.Text = MyDriveStrings.ActivationHoldingDescription;
        }
    }
}
