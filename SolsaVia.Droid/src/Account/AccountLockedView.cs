/*
 * Shows a fixed account-locked screen whose texts, call-us row and logout button label come from
 * IAccountLockedResources in the app container, while its commands come from the view model.
 * OnCreate sets the layout and toolbar, then fills the views only if those resources resolve. If
 * they do not, the layout keeps its own contents and no click handler is attached. The logout
 * handler attached in OnCreate is detached again in OnDestroy.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Presentation.Droid.Lists;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.Views.Droid.Mvx;
using Google.Android.Material.Button;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class AccountLockedView : BaseView<AccountLockedViewModel>
    {
        /// <summary>
        /// Kept as a field so OnDestroy can unsubscribe from the same button; it stays null when
        /// the resources did not resolve.
        /// </summary>
        private MaterialButton _buttonLogout;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.screen_account_locked);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);

            // Everything below depends on the resolved resources, so a failed lookup skips all
            // texts, the call-us row and the logout wiring together.
            if (AppContainerProxy.Instance.TryGetInstance(out IAccountLockedResources accountLockedResources))
            {
                if (SupportActionBar != null)
                {
                    SupportActionBar.Title = accountLockedResources.AccountLockedTitle;
                }

                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_header).Text = accountLockedResources.AccountLockedHeader;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_description).Text = accountLockedResources.AccountLockedDescription;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_weekdays_title).Text = accountLockedResources.AccountLockedWeekdaysTitle;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_weekdays_times).Text = accountLockedResources.AccountLockedWeekdaysTimes;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_saturday_title).Text = accountLockedResources.AccountLockedSaturdayTitle;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_saturday_times).Text = accountLockedResources.AccountLockedSaturdayTimes;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_sunday_title).Text = accountLockedResources.AccountLockedSundayTitle;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_sunday_times).Text = accountLockedResources.AccountLockedSundayTimes;
                FindViewById<Android.Widget.TextView>(Resource.Id.account_locked_might_be_recorded).Text = accountLockedResources.AccountLockedMightBeRecordedText;
                // The call-us row shows the phone number and is given the view model's CallCommand
                // along with a chevron drawable.
                FindViewById<SelectableListItem>(Resource.Id.action_account_locked_call_us).SetUp(accountLockedResources.AccountLockedPhoneNumber, ViewModel.CallCommand, Resource.Drawable.ic_chevron_right);

                _buttonLogout = FindViewById<MaterialButton>(Resource.Id.imageButtonLogout);
                _buttonLogout.Text = accountLockedResources.LogoutTitle;
                _buttonLogout.Click += ButtonLogout_OnClick;
            }
        }

        protected override void OnDestroy()
        {
            // This null check covers the case where OnCreate skipped the wiring because the
            // resources did not resolve.
            if (_buttonLogout != null)
            {
                _buttonLogout.Click -= ButtonLogout_OnClick;
            }

            base.OnDestroy();
        }

        void ButtonLogout_OnClick(object sender, EventArgs e)
        {
            // The command's task is not awaited, so the click handler returns at once and the
            // logout continues on its own.
            ViewModel.LogoutCommand.ExecuteAsync().ConfigureAwait(false);
        }
    }
}
