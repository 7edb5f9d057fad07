/*
 * An activity asking whether the replacement vehicle has been modified, with Yes and No options
 * and a Next button. The two CheckedTextViews act as a mutually exclusive pair: a click checks
 * one, unchecks the other and runs VehicleModifiedCommand with true or false. Next is bound to
 * NextCommand, and its enabled state mirrors NextEnabled. The click and PropertyChanged handlers
 * are attached in OnStart and detached in OnStop, so they are active only while the activity is
 * visible.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using MvvmCross.ViewModels;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class VehicleModificationsView : 
        BaseSolsaViaView<VehicleModificationsViewModel>
    {
       
        /// <summary>
        /// Neither option is checked by this code until the user taps one.
        /// </summary>
        private CheckedTextView _checkViewConfirmVehicleModified;
        private CheckedTextView _checkViewDenyVehicleModified;
        private Button _buttonNext;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_replace_vehicle_modifications);

            FindViewById<TextView>(Resource.Id.text_is_vehicle_modified).SetTextAndFont(ReplaceVehicleStrings.IsVehicleModified, Bellalin.Mobile.Presentation.Models.FontStyle.MyriadProSemibold);
            _checkViewConfirmVehicleModified = FindViewById<CheckedTextView>(Resource.Id.check_view_vehicle_modified_confirm);
            _checkViewDenyVehicleModified = FindViewById<CheckedTextView>(Resource.Id.check_view_vehicle_modified_deny);
            SetupCheckView(_checkViewConfirmVehicleModified, CommonStrings.Yes);
            SetupCheckView(_checkViewDenyVehicleModified, CommonStrings.No);
            FindViewById<RelativeLayout>(Resource.Id.toolbar)
                .FindViewById<TextView>(Resource.Id.toolbar_title).Text = ViewTitleStrings.VehicleModificationsTitle;
            _buttonNext = FindViewById<Button>(Resource.Id.button_next);
            _buttonNext.SetTextAndFont(CommonStrings.Next, Bellalin.Mobile.Presentation.Models.FontStyle.MyriadProSemibold);

            BindingBuilder
                .Using<Button, VehicleModificationsViewModel>()
                .Bind(_buttonNext)
                .To(ViewModel, x => x.NextCommand)
                .Apply();

            // Only the starting value is set here. Later changes arrive through
            // ViewModel_PropertyChanged while the activity is started.
            _buttonNext.Enabled = ViewModel.NextEnabled;
            Progress = ViewModel.JourneyProgress;
        }

        /// <summary>
        /// OnStart can run many times for one instance, so each subscription here is matched by an
        /// unsubscribe in OnStop. This keeps handlers from stacking up.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            _checkViewConfirmVehicleModified.Click += ConfirmVehicleModifiedCheckView_Click;
            _checkViewDenyVehicleModified.Click += DenyVehicleModifiedCheckView_Click;

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// The handlers are detached before the base class stops the activity.
        /// </summary>
        protected override void OnStop()
        {
            _checkViewConfirmVehicleModified.Click -= ConfirmVehicleModifiedCheckView_Click;
            _checkViewDenyVehicleModified.Click -= DenyVehicleModifiedCheckView_Click;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnStop();
        }


        /// <summary>
        /// NextEnabled is the only property this view reacts to.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, nameof(VehicleModificationsViewModel.NextEnabled)))
            {
                _buttonNext.Enabled = ViewModel.NextEnabled;
            }
        }

        /// <summary>
        /// Both options use the regular font, while the question and the Next button use semibold.
        /// </summary>
        private void SetupCheckView(CheckedTextView checkView, string text)
        {
            checkView.SetTextAndFont(text, Bellalin.Mobile.Presentation.Models.FontStyle.MyriadProRegular);
        }

        /// <summary>
        /// CheckedTextView does not toggle itself on click, so both states are set explicitly here.
        /// This keeps exactly one option checked.
        /// </summary>
        private void ConfirmVehicleModifiedCheckView_Click(object sender, EventArgs e)
        {
            _checkViewConfirmVehicleModified.Checked = true;
            _checkViewDenyVehicleModified.Checked = false;
            // The answer true goes to the view model. The task is not awaited, so the click
            // handler returns at once.
            ViewModel.VehicleModifiedCommand.ExecuteAsync(true).ConfigureAwait(false);

        }

        private void DenyVehicleModifiedCheckView_Click(object sender, EventArgs e)
        {
            // This mirrors the confirm handler: No becomes checked, Yes is cleared, and false is
            // sent.
            _checkViewConfirmVehicleModified.Checked = false;
            _checkViewDenyVehicleModified.Checked = true;
            ViewModel.VehicleModifiedCommand.ExecuteAsync(false).ConfigureAwait(false);
        }

    }

}
