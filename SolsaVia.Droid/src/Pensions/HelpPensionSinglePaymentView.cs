/*
 * Shows a portrait help screen whose body is a HelpPolicyChildView. It is filled only after the
 * view model's asynchronous SetUp completes. OnCreate sets up the toolbar, keeps the child view in
 * a field, starts SetUp, and chains a continuation that fills the child view on the UI thread.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class HelpPensionSinglePaymentView : BaseView<HelpPensionSinglePaymentViewModel>
    {
        /// <summary>
        /// Kept as a field because it is filled later from the continuation, not inside OnCreate.
        /// </summary>
        Bellalin.Mobile.Views.Droid.Mvx.Help.HelpPolicyChildView _childView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_help_pension_single_payment);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.view_help_policy_view_toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = PensionStrings.HelpPensionSinglePaymentTitle;
            }

            _childView = FindViewById<Bellalin.Mobile.Views.Droid.Mvx.Help.HelpPolicyChildView>(Resource.Id.container);

            // ContinueWith runs whether SetUp succeeds, faults or is cancelled, and the
            // continuation is not guaranteed to run on the UI thread.
            ViewModel.SetUp().ContinueWith(_ =>
            {
                    LoadChildProperties();
            });
        }

        void LoadChildProperties()
        {
            // Marshals the update back to the UI thread, since Android views may only be touched
            // there.
            RunOnUiThread(() =>
            {
                _childView.SetupViewModelBasedElements(ViewModel.ChildViewModel);
            });
        }
    }
}
