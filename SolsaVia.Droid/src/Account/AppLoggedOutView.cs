/*
 * Android activity for the logged-out screen. It names its layout, hands the toolbar, message text
 * view and login button to the base view's controls model in AssignControls, and once base
 * creation is done binds the login button to the view model's login command.
 */
using Android.App;
using Bellalin.Mobile.Views.Droid.Mvx.Authentication;
using Google.Android.Material.Button;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class AppLoggedOutView : LoggedOutView<AppLoggedOutViewModel>
    {
        protected override int LayoutId => Resource.Layout.LoggedOutView;

        protected override void OnCreate(global::Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // Binds the login button held in Controls, which AssignControls below fills, so that a
            // tap runs LoginCommand.
            BindingBuilder.Using<global::Android.Widget.Button, AppLoggedOutViewModel>()
                .Bind(Controls.LoginButton)
                .To(vm => vm.LoginCommand)
                .Apply();
        }

        /// <summary>
        /// Each widget is looked up by id in the layout named by LayoutId, and FindViewById returns
        /// null for an id that layout does not contain.
        /// </summary>
        protected override void AssignControls(LoggedOutViewControls controlsModel)
        {
            controlsModel.Toolbar = FindViewById<global::Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar>(Resource.Id.toolbar);
            controlsModel.LoggedOutMessageTextView = FindViewById<global::Android.Widget.TextView>(Resource.Id.logged_out_message_text_view);
            controlsModel.LoginButton = FindViewById<MaterialButton>(Resource.Id.logged_out_login_button);
        }
    }
}
