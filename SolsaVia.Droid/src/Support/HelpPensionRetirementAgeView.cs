/*
 * Portrait activity that sets up the toolbar, then fills a HelpPolicyChildView once the
 * asynchronous ViewModel.SetUp completes. The continuation is not bound to the UI thread, so
 * LoadChildProperties posts the child update with RunOnUiThread.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Help;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Droid.Helpers;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class HelpPensionRetirementAgeView : BaseView<HelpPensionRetirementAgeViewModel>
    {
        /// <summary>
        /// The child view is stored in a field because the SetUp continuation uses it after
        /// OnCreate has returned.
        /// </summary>
        private HelpPolicyChildView _childView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.HelpPensionRetirementAgeView);

            var toolbar = FindViewById<Toolbar>(Resource.Id.Toolbar);
            SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewTitleStrings.HelpPensionRetirementAgeTitle;
            }

            _childView = FindViewById<HelpPolicyChildView>(Resource.Id.ChildView);

            // ContinueWith without options runs whether SetUp succeeds or faults, so the child is
            // populated in both cases.
            ViewModel.SetUp().ContinueWith(_ => LoadChildProperties());
        }

        private void LoadChildProperties()
        {
            this.RunOnUiThread(() =>
                _childView.SetupViewModelBasedElements(ViewModel.ChildViewModel));
        }
    }
}
