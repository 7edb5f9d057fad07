/*
 * Android activity shown when the account has no policies. It names its layout and passes the view
 * model's contact text to the base view. AssignControls fills the controls model with two labels,
 * the contact button and the toolbar, and after base creation the contact button is bound to the
 * view model's phone-number command.
 */
using Android.App;
using Android.Widget;
using Bellalin.Mobile.Views.Droid.Mvx.Authentication;
using Google.Android.Material.Button;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class AppNoPoliciesView : NoPoliciesView<AppNoPoliciesViewModel>
    {
        protected override int LayoutId => Resource.Layout.NoPoliciesView;

        /// <summary>
        /// The expression body is re-read from ViewModel on every access, so it always gives the
        /// view model's current text.
        /// </summary>
        protected override string ContactUsText => ViewModel.ContactUsText;

        protected override void OnCreate(global::Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // A tap on the contact-us button held in Controls runs PhoneNumberCommand.
            BindingBuilder.Using<Button, AppNoPoliciesViewModel>()
                .Bind(Controls.ButtonContactUs)
                .To(x => x.PhoneNumberCommand)
                .Apply();
        }

        protected override void AssignControls(NoPoliciesViewControls controlsModel)
        {
            controlsModel.LabelNoPolicies = FindViewById<TextView>(Resource.Id.no_policies_no_policies_text_view);
            controlsModel.LabelGiveUsACall = FindViewById<TextView>(Resource.Id.no_policies_give_us_and_call_text_view);
            controlsModel.ButtonContactUs = FindViewById<MaterialButton>(Resource.Id.no_policies_contact_us_button);
            controlsModel.Toolbar = FindViewById<global::Bellalin.Mobile.Presentation.Droid.Toolbar.Toolbar>(Resource.Id.toolbar);
        }
    }
}
