/*
 * Drives the two-step verification settings screen. Refresh first sets ElementSections to a
 * loading text and awaits the saved preference from the behavior. It then puts in the settings, a
 * connection error or a technical error, and runs the matching callback given in SetUp. User taps
 * are not acted on here; they are raised as OnUserEvent with an MfaSettingsEventType, so the owner
 * runs the activate, deactivate or change-number journeys. If Refresh runs before SetUp, the
 * callbacks are null and are skipped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.ViewModels.Settings
{
    /// <summary>
    /// The two-step verification settings: the switch (on asks to activate, off to deactivate; the
    /// journeys change it), the number codes go to with its change entry, and how it works. While
    /// the preference loads a loading text shows; a failed load shows the connection error (with
    /// try again) or the technical error.
    /// </summary>
    public class MfaSettingsChildViewModel : ElementSectionsChildViewModel, IMfaSettingsChildViewModel
    {
        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaResources _mfaResources;
        private readonly ISimplePopupPresenter _popupPresenter;
        /// <summary>
        /// Set by SetUp. Any of the three may be null, and the null-conditional Execute calls then
        /// do nothing.
        /// </summary>
        private ICommand _refreshSuccessCallback;
        private ICommand _refreshConnectionErrorCallback;
        private ICommand _refreshTechnicalErrorCallback;

        public MfaSettingsChildViewModel(IMfaBehavior mfaBehavior, IMfaResources mfaResources, ISimplePopupPresenter popupPresenter)
        {
            _mfaBehavior = mfaBehavior;
            _mfaResources = mfaResources;
            _popupPresenter = popupPresenter;
        }

        public event EventHandler<MfaSettingsEventArgs> OnUserEvent;

        public void SetUp(ICommand refreshSuccessCallback, ICommand refreshConnectionErrorCallback, ICommand refreshTechnicalErrorCallback)
        {
            _refreshSuccessCallback = refreshSuccessCallback;
            _refreshConnectionErrorCallback = refreshConnectionErrorCallback;
            _refreshTechnicalErrorCallback = refreshTechnicalErrorCallback;
        }

        /// <summary>
        /// Each call fetches the preference again. The loading section is set before the await, so
        /// the old settings are not shown while the fetch runs.
        /// </summary>
        public async Task Refresh(bool forceRefresh)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("MfaSettingsLoading", new ElementTextViewModel(_mfaResources.LoadingSettings, ElementTextStyle.Body))
            };
            var result = await _mfaBehavior.GetMfaPreference();
            // Any non-null ResultData counts as success, whatever Error holds. Only when it is
            // null does the error type choose between the two error layouts.
            if (result.ResultData != null)
            {
                ElementSections = Settings(result.ResultData);
                _refreshSuccessCallback?.Execute(null);
            }
            else if (result.Error is ConnectionError)
            {
                ElementSections = new List<ElementSectionViewModel>
                {
                    CreateSection("MfaSettingsConnectionError",
                        new ElementTextViewModel(_mfaResources.SettingsConnectionErrorHeading, ElementTextStyle.Heading1),
                        new ElementTextViewModel(_mfaResources.SettingsConnectionErrorBody, ElementTextStyle.Body),
                        Action(_mfaResources.SettingsConnectionErrorTryAgain, CallToActionStyleType.Primary, () =>
                        {
                            // Try again raises OnReconnect first, then re-runs Refresh(true) and
                            // returns its task. The command therefore ends only after the new load
                            // finishes, and the screen goes back through the loading text.
                            Raise(MfaSettingsEventType.OnReconnect);
                            return Refresh(true);
                        }))
                };
                _refreshConnectionErrorCallback?.Execute(null);
            }
            else
            {
                // Any other outcome, including a null Error, ends here. This layout has no retry
                // action.
                ElementSections = new List<ElementSectionViewModel>
                {
                    CreateSection("MfaSettingsTechnicalError",
                        new ElementTextViewModel(_mfaResources.SettingsTechnicalErrorHeading, ElementTextStyle.Heading1),
                        new ElementTextViewModel(_mfaResources.SettingsTechnicalErrorBody, ElementTextStyle.Body))
                };
                _refreshTechnicalErrorCallback?.Execute(null);
            }
        }

        /// <summary>Nothing is held while the screen is hidden; it loads again when shown.</summary>
        public void ViewIsNoLongerVisible()
        {
        }

        /// <summary>
        /// Builds the loaded settings. The number text and the Change link appear only when the
        /// preference is Active; otherwise null is passed in their places.
        /// </summary>
        private IList<ElementSectionViewModel> Settings(GetMfaPreferenceResult preference)
        {
            var active = preference.Preference == MfaPreference.Active;
            var toggle = new ElementCheckBoxViewModel(new ElementLinksViewModel(null, _mfaResources.MfaSettingsTitle), isChecked: active);
            toggle.CheckBoxStateChange += (sender, on) =>
            {
                // The switch follows the journey it starts: it shows the saved state until then.
                toggle.IsChecked = active;
                // active is captured once, when this list is built. Until the next Refresh
                // rebuilds the list, a tap on an active switch always raises OnDeactivate and a
                // tap on an inactive one raises OnActivate; the tapped value is ignored.
                Raise(active ? MfaSettingsEventType.OnDeactivate : MfaSettingsEventType.OnActivate);
            };
            return new List<ElementSectionViewModel>
            {
                CreateSection("MfaSettings",
                    toggle,
                    active ? new ElementTextViewModel(string.Format(_mfaResources.SettingsChangeNumberFormat, preference.FactorContactDetail), ElementTextStyle.Body) : null,
                    active ? Action(_mfaResources.Change, CallToActionStyleType.Link, () => Raised(MfaSettingsEventType.ChangePhoneNumber)) : null,
                    new ElementTextViewModel(_mfaResources.MfaSettingsWhyMfa, ElementTextStyle.Subheader),
                    new ElementTextViewModel(_mfaResources.WhyMfaBody, ElementTextStyle.Body),
                    Action(_mfaResources.HowItWorks, CallToActionStyleType.Link, () =>
                    {
                        Raise(MfaSettingsEventType.HowItWorks);
                        // Raises HowItWorks, then shows the explanation popup with the HowItWorks
                        // text as its title.
                        MfaFactorVerifyOperation.ShowAlert(_popupPresenter, _mfaResources.HowItWorksPopupBody, _mfaResources.HowItWorks);
                        return Task.CompletedTask;
                    }))
            };
        }

        /// <summary>
        /// Wraps a task-returning delegate in a command that ignores its string parameter.
        /// </summary>
        private static ElementActionViewModel Action(string text, CallToActionStyleType style, Func<Task> action)
            => new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => action()), style, text);

        /// <summary>
        /// Raise adapted to a task-returning delegate, for actions that only report the tap.
        /// </summary>
        private Task Raised(MfaSettingsEventType type)
        {
            Raise(type);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The sender is this view model. If nothing is subscribed, the event is dropped.
        /// </summary>
        private void Raise(MfaSettingsEventType type) => OnUserEvent?.Invoke(this, new MfaSettingsEventArgs(type));
    }
}
