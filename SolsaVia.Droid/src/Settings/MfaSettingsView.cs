/*
 * Portrait activity that hosts a child view. OnCreate sets the layout and installs the toolbar,
 * with an up arrow and the view model's Title when an action bar exists. It then runs SetUp and
 * passes the child view its ChildViewModel along with this activity's BindingBuilder and Binder.
 */
namespace SolsaVia.Droid.Views.Settings
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Bellalin.Mobile.Views.Droid.Mvx.Settings;
    using SolsaVia.Core.ViewModels.Settings;

    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MfaSettingsView : BaseSolsaViaView<MfaSettingsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.mfa_settings_view);

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);
            if (this.SupportActionBar != null)
            {
                this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                this.SupportActionBar.Title = ViewModel.Title;
            }

            this.ViewModel.SetUp();
            // The child view is set up after the view model's SetUp and receives both binding
            // objects of this activity.
            this.FindViewById<MfaSettingsChildView>(Resource.Id.child_view)
                .SetUp(this.ViewModel.ChildViewModel, this.BindingBuilder, this.Binder);
        }
    }
}
