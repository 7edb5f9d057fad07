/*
 * A portrait activity for the MyDrive activation result reuses the holding screen's layout. It
 * fills the image, title and description from the view model and sets up the element view with the
 * continue action.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using SolsaVia.Core.ViewModels.MyDrive.Activation;
using SolsaVia.Droid.Views.MyDrive;

namespace SolsaVia.Droid.Views.MyDrive.Activation
{
    [Activity(Theme = "@style/Theme.Primary.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyDriveActivationResultView : BaseSolsaViaView<MyDriveActivationResultViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.v_my_drive_text);
            var image = FindViewById<ImageView>(Resource.Id.v_my_drive_text_iv_header);
            var textTitle = FindViewById<TextView>(Resource.Id.v_my_drive_text_tv_title);
            var textDescription = FindViewById<TextView>(Resource.Id.v_my_drive_text_tv_description);
            // Only this screen configures the layout's element view; the holding screen leaves it
            // as the layout defines it.
            var elementView = FindViewById<ElementActionView>(Resource.Id.v_my_drive_text_element_view);  
            image.LoadImageData(ViewModel.MainImage, this, true);
            textTitle.Text = ViewModel.Title;
            textDescription.Text = ViewModel.Description;
            elementView.SetUp(ViewModel.ContinueActionViewModel);
        }
    }
}
