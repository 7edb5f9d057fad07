namespace SolsaVia.Droid.Views.Settings
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using Bellalin.Mobile.Views.Droid.Mvx.Settings;
    using SolsaVia.Core.ViewModels.Settings;

    [Activity(Theme = "@style/Theme.Primary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ToggleBiometricsView : BaseSolsaViaView<ToggleBiometricsViewModel>
    {
        /// <summary>
        /// Sets up the toolbar, prepares the view model, then gives its child view model and
        /// binding builder to the child view.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.toggle_biometrics_view);

            var toolbar = this.FindViewById<global::AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);
            if (this.SupportActionBar != null)
            {
                // Up navigation and the title are set only when an action bar exists.
                this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                this.SupportActionBar.Title = ViewModel.Title;
            }

            // SetUp must come before ChildViewModel is read for the child view.
            this.ViewModel.SetUp();
            this.FindViewById<ToggleBiometricsChildView>(Resource.Id.child_view)
                .SetUp(this.ViewModel.ChildViewModel, BindingBuilder);
        }
    }
}
