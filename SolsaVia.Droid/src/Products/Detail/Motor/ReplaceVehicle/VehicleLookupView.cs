/*
 * An activity where the user types a vehicle registration to look up. OnCreate labels the screen
 * and registers the activity as the input filter, so every edit is checked by
 * ViewModel.ShouldChangeCharacters. It binds the field to RegistrationNumber and the Next button
 * to LookupVehicleCommand. It then listens to PropertyChanged to keep the spinner, the input and
 * the button in step with IsLoading and IsNextEnabled. The keyboard's Search action runs the same
 * lookup command. The handlers attached in OnCreate are detached in OnDestroy.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle;
using MvvmCross.ViewModels;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    /// <summary>
    /// StateAlwaysVisible asks for the soft keyboard to be shown whenever this window gains focus,
    /// ready for typing the registration.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateAlwaysVisible)]
    public class VehicleLookupView :
        BaseSolsaViaView<VehicleLookupViewModel>,
        IInputFilter
    {
        private EditText _inputEnterRegistrationNumber;
        private ProgressBar _loadingSpinner;
        private Button _buttonNext;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_replace_vehicle_enter_registration);

            _inputEnterRegistrationNumber = FindViewById<EditText>(Resource.Id.input_enter_registration);
            _loadingSpinner = FindViewById<ProgressBar>(Resource.Id.loading_spinner);
            _buttonNext = FindViewById<Button>(Resource.Id.button_next);

            FindViewById<RelativeLayout>(Resource.Id.toolbar)
                .FindViewById<TextView>(Resource.Id.toolbar_title).Text = ViewTitleStrings.VehicleLookupTitle;
            FindViewById<TextView>(Resource.Id.label_enter_registration).Text = ReplaceVehicleStrings.EnterRegistration;
            _inputEnterRegistrationNumber.Hint = ReplaceVehicleStrings.RegistrationHintText;
            // SetFilters replaces the field's whole filter array, so this activity becomes the
            // only filter on the input.
            _inputEnterRegistrationNumber.SetFilters(new[] { this });

            Progress = ViewModel.JourneyProgress;
            
            BindingBuilder
                .Using<EditText, VehicleLookupViewModel>()
                .Bind(_inputEnterRegistrationNumber)
                .To(ViewModel, x => x.RegistrationNumber)
                .Apply();

            BindingBuilder
                .Using<Button, VehicleLookupViewModel>()
                .Bind(_buttonNext)
                .To(ViewModel, x => x.LookupVehicleCommand)
                .Apply();

            // The PropertyChanged handler reacts only to changes, so the starting value is copied
            // here once.
            _buttonNext.Enabled = ViewModel.IsNextEnabled;

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            _inputEnterRegistrationNumber.EditorAction += InputEnterRegistrationNumber_EditorAction;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            _inputEnterRegistrationNumber.EditorAction -= InputEnterRegistrationNumber_EditorAction;
        }

        /// <summary>
        /// Per the Android filter contract, returning null accepts the proposed edit, and returning
        /// an empty sequence drops the inserted text. The view model gets the current text, the
        /// whole incoming source and the insertion index. For example, typing "A" at the end of
        /// "AB1" calls it with ("AB1", "A", 3).
        /// </summary>
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            if(!ViewModel.ShouldChangeCharacters(dest.ToString(), source.ToString(), dstart))
            {
                return new Java.Lang.String(string.Empty);
            }
            return null;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The field is made touch-focusable again each time the activity returns to the
            // foreground.
            _inputEnterRegistrationNumber.FocusableInTouchMode = true;
        }

        /// <summary>
        /// The input is disabled while loading, so the registration cannot be edited during a
        /// lookup.
        /// </summary>
        private void UpdateLoadingState(bool isLoading)
        {
            _loadingSpinner.Visibility = isLoading ? ViewStates.Visible : ViewStates.Gone;
            _inputEnterRegistrationNumber.Enabled = !isLoading;
        }

        private void InputEnterRegistrationNumber_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only the Search action starts a lookup. Other editor actions are ignored by this
            // handler.
            if(e.ActionId == ImeAction.Search)
            {
                // The returned task is not awaited, so the handler returns at once while the
                // lookup runs.
                ViewModel.LookupVehicleCommand.ExecuteAsync(null).ConfigureAwait(false);
            }
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names other than these two are ignored.
            if (string.Equals(e.PropertyName, nameof(VehicleLookupViewModel.IsLoading)))
            {
                UpdateLoadingState(ViewModel.IsLoading);
            }
            else if (string.Equals(e.PropertyName, nameof(VehicleLookupViewModel.IsNextEnabled)))
            {
                _buttonNext.Enabled = ViewModel.IsNextEnabled;
            }
        }
    }
}
