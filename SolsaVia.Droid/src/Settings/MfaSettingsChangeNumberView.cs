/*
 * Portrait activity that hosts a child view. OnCreate sets the layout and installs the toolbar,
 * adding an up arrow and the view model's Title when an action bar exists. It then runs SetUp and
 * gives the child view ChildViewModel together with this activity's BindingBuilder.
 */
namespace SolsaVia.Droid.Views.Settings
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Bellalin.Mobile.Views.Droid.Mvx.Settings;
    using SolsaVia.Core.ViewModels.Settings;

    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MfaSettingsChangeNumberView : BaseSolsaViaView<MfaSettingsChangeNumberViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.mfa_settings_change_number_view);

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);
            if (this.SupportActionBar != null)
            {
                this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                this.SupportActionBar.Title = ViewModel.Title;
            }

            this.ViewModel.SetUp();
            // The title was read before SetUp, while the child view is set up only after SetUp,
            // with the binding builder passed in.
            this.FindViewById<MfaSettingsChangeNumberChildView>(Resource.Id.child_view)
                .SetUp(this.ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
