/*
 * Portrait activity that sets its layout and toolbar in OnCreate, prepares the view model, then
 * hands the child view model and binding builder to a custom child view.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Views.Droid.Mvx.Authentication;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class MfaActivationPromptDpaUnlockView : BaseSolsaViaView<MfaActivationPromptDpaUnlockViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Content must be set before the lookups below, which search the inflated layout.
            SetContentView(Resource.Layout.MfaActivationPromptDpaUnlock);

            var toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            SupportActionBar.Title = ViewModel.Title;

            // SetUp runs before ChildViewModel is read, so the child view receives it in its
            // set-up state.
            ViewModel.SetUp();

            var childView = FindViewById<MfaActivationPromptDpaUnlockChildView>(Resource.Id.child_view);
            childView.SetUp(ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
