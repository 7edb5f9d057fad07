/*
 * Prerequisite screen asking for phone state permission. Unlike its siblings, the activity itself
 * implements View.IOnClickListener, and the close button is registered with
 * SetOnClickListener(this), so a close tap arrives in OnClick and runs CloseCommand. OnCreate
 * otherwise calls ViewModel.SetUp, then binds the header image, the title and description strings,
 * and the accept and skip action elements.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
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
    public class PhoneStatePermissionView : BaseSolsaViaView<PhoneStatePermissionViewModel>, View.IOnClickListener
    {
        /// <summary>
        /// This is the only view registered with this listener, so any call here comes from the
        /// close button.
        /// </summary>
        public void OnClick(View v)
        {
            // ConfigureAwait(false) has no effect on when the handler returns, because the task is
            // not awaited.
            ViewModel.CloseCommand.ExecuteAsync().ConfigureAwait(false);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.activity_my_drive_prerequisite_phone_state);

            var headerImage = FindViewById<ImageView>(Resource.Id.view_my_drive_prerequisite_phone_state_header_image);
            var title = FindViewById<TextView>(Resource.Id.label_title);
            var description = FindViewById<TextView>(Resource.Id.label_description);
            var acceptButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_phone_state_action_view_accept);
            var skipButton = FindViewById<ElementActionView>(Resource.Id.view_my_drive_prerequisite_phone_state_action_view_skip);

            var closeButton = FindViewById<ImageButton>(Resource.Id.view_my_drive_prerequisite_phone_state_button_close);
            // The activity acts as the listener, so no event handler needs to be added or removed.
            closeButton.SetOnClickListener(this);

            ViewModel.SetUp();

            headerImage.LoadImageData(ViewModel.HeaderImage, this);
            title.Text = MyDriveStrings.PhoneStateTitle;
            description.Text = MyDriveStrings.PhoneStateDescription;
            acceptButton.SetUp(ViewModel.NextElementAction);
            skipButton.SetUp(ViewModel.SkipElementAction);
        }

    }
}
