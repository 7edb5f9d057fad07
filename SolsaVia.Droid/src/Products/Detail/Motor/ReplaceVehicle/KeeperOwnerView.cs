/*
 * Asks the user two yes/no questions, whether they are the registered keeper and whether they are
 * the registered owner, and passes each answer to the view model. OnCreate inflates the layout,
 * labels the four check views and wires their clicks. Each click handler checks its own view,
 * unchecks the paired one and runs the matching command with true or false. The Next button is
 * bound to NextCommand, and its enabled state follows NextButtonEnabled through PropertyChanged.
 * OnDestroy removes every handler that OnCreate added.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class KeeperOwnerView : BaseSolsaViaView<KeeperOwnerViewModel>
    {
        /// <summary>
        /// Keeper pair: the click handlers keep the confirm and deny views mutually exclusive, not
        /// the layout.
        /// </summary>
        private CheckedTextView _checkViewConfirmRegisteredKeeper;
        private CheckedTextView _checkViewDenyRegisteredKeeper;
        /// <summary>
        /// Owner pair, handled the same way as the keeper pair but through RegisteredOwnerCommand.
        /// </summary>
        private CheckedTextView _checkViewConfirmRegisteredOwner;
        private CheckedTextView _checkViewDenyRegisteredOwner;
        /// <summary>
        /// Kept as a field because ViewModel_PropertyChanged changes its enabled state after
        /// OnCreate returns.
        /// </summary>
        private Button _buttonNext;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.layout_replace_vehicle_keeper_owner);
            
            var registeredKeeperText = FindViewById<TextView>(Resource.Id.textViewRegisteredKeeper);
            var registeredOwnerText = FindViewById<TextView>(Resource.Id.textViewRegisteredOwner);
            
            registeredKeeperText
                .SetTextAndFont(ReplaceVehicleStrings.RegisteredKeeperOfVehicle, FontStyle.MonserratBold);
            registeredOwnerText
                .SetTextAndFont(ReplaceVehicleStrings.RegisteredOwnerOfVehicle, FontStyle.MonserratBold);

            _checkViewConfirmRegisteredKeeper = FindViewById<CheckedTextView>(Resource.Id.checkViewConfirmRegisteredKeeper);
            _checkViewDenyRegisteredKeeper = FindViewById<CheckedTextView>(Resource.Id.checkViewDenyRegisteredKeeper);
            _checkViewConfirmRegisteredOwner = FindViewById<CheckedTextView>(Resource.Id.checkViewConfirmRegisteredOwner);
            _checkViewDenyRegisteredOwner = FindViewById<CheckedTextView>(Resource.Id.checkViewDenyRegisteredOwner);

            SetupCheckView(_checkViewConfirmRegisteredKeeper, CommonStrings.Yes);
            SetupCheckView(_checkViewDenyRegisteredKeeper, CommonStrings.No);
            SetupCheckView(_checkViewConfirmRegisteredOwner, CommonStrings.Yes);
            SetupCheckView(_checkViewDenyRegisteredOwner, CommonStrings.No);

            _checkViewConfirmRegisteredKeeper.Click += ConfirmRegisteredKeeperCheckView_Click;
            _checkViewDenyRegisteredKeeper.Click += DenyRegisteredKeeperCheckView_Click;
            _checkViewConfirmRegisteredOwner.Click += ConfirmRegisteredOwnerCheckView_Click;
            _checkViewDenyRegisteredOwner.Click += DenyRegisteredOwnerCheckView_Click;
            
            var titleView = (RelativeLayout) FindViewById(Resource.Id.layoutTitle);
            var titleText = titleView.FindViewById<TextView>(Resource.Id.textViewTitle);
            titleText.Text = ViewTitleStrings.KeeperAndOwnerTitle;
            
            _buttonNext = FindViewById<Button>(Resource.Id.buttonNext);
            _buttonNext.SetTextAndFont(CommonStrings.Next, FontStyle.MonserratBold);

            // Subscribed before NextButtonEnabled is read below, so the initial read and later
            // notifications together cover the button's state.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            BindingBuilder.Using<Button, KeeperOwnerViewModel>()
                .Bind(_buttonNext)
                .To(vm => vm.NextCommand).Apply();

            // PropertyChanged reports only later changes, so the starting state is copied here
            // once.
            _buttonNext.Enabled = ViewModel.NextButtonEnabled;
            Progress = ViewModel.JourneyProgress;
        }

        /// <summary>
        /// Detaches the same five handlers OnCreate attached, so the view model's PropertyChanged
        /// event no longer holds a reference to this activity.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            _checkViewConfirmRegisteredKeeper.Click -= ConfirmRegisteredKeeperCheckView_Click;
            _checkViewDenyRegisteredKeeper.Click -= DenyRegisteredKeeperCheckView_Click;
            _checkViewConfirmRegisteredOwner.Click -= ConfirmRegisteredOwnerCheckView_Click;
            _checkViewDenyRegisteredOwner.Click -= DenyRegisteredOwnerCheckView_Click;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only NextButtonEnabled is acted on; any other property name falls through and is
            // ignored.
            switch (e.PropertyName)
            {
                case nameof(KeeperOwnerViewModel.NextButtonEnabled):
                    _buttonNext.Enabled = ViewModel.NextButtonEnabled;
                    break;
            }
        }

        private void SetupCheckView(CheckedTextView checkView, string text)
        {
            checkView.SetTextAndFont(text, FontStyle.MonserratSemiBold);
        }

        /// <summary>
        /// Example: tapping Yes for keeper leaves Yes checked and No unchecked, then runs
        /// RegisteredKeeperCommand with true. Tapping No afterwards flips both views and runs it
        /// with false.
        /// </summary>
        private void ConfirmRegisteredKeeperCheckView_Click(object sender, EventArgs e)
        {
            _checkViewConfirmRegisteredKeeper.Checked = true;
            _checkViewDenyRegisteredKeeper.Checked = false;
            ViewModel.RegisteredKeeperCommand.Execute(true);
        }

        private void DenyRegisteredKeeperCheckView_Click(object sender, EventArgs e)
        {
            _checkViewConfirmRegisteredKeeper.Checked = false;
            _checkViewDenyRegisteredKeeper.Checked = true;
            ViewModel.RegisteredKeeperCommand.Execute(false);
        }

        /// <summary>
        /// Same pattern as the keeper handlers. Each tap runs the command again, even when that
        /// option was already checked.
        /// </summary>
        private void ConfirmRegisteredOwnerCheckView_Click(object sender, EventArgs e)
        {
            _checkViewConfirmRegisteredOwner.Checked = true;
            _checkViewDenyRegisteredOwner.Checked = false;
            ViewModel.RegisteredOwnerCommand.Execute(true);
        }

        private void DenyRegisteredOwnerCheckView_Click(object sender, EventArgs e)
        {
            _checkViewConfirmRegisteredOwner.Checked = false;
            _checkViewDenyRegisteredOwner.Checked = true;
            ViewModel.RegisteredOwnerCommand.Execute(false);
        }
    }
}
