/*
 * Builds one section, keyed "ToggleBiometrics", that holds a checkbox and a body text. The
 * checkbox starts ticked only when the login service reports biometrics as Enabled. Each change of
 * the checkbox first raises OnUserEvent with the on or off tap. It then either enables biometrics
 * with the session store's refresh token or disables them. SetUp must run before the view reads
 * ElementSections, which is an empty list until then. Calling SetUp again replaces the section and
 * attaches the handler to a new checkbox.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Settings;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The biometric login switch: on keeps the signed-in session's refresh token behind the
    /// device's biometric lock, off forgets it; either is the user's decision, kept on the device.
    /// </summary>
    public class ToggleBiometricsChildViewModel : ElementSectionsChildViewModel, IToggleBiometricsChildViewModel
    {
        private readonly IOAuthAccountBehavior _accountBehavior;
        private readonly IOAuthLoginService _loginService;
        private readonly ISessionStore _sessionStore;
        private readonly IBiometricsResources _biometricsResources;

        public ToggleBiometricsChildViewModel(IOAuthAccountBehavior accountBehavior, IOAuthLoginService loginService, ISessionStore sessionStore,
                                              IBiometricsResources biometricsResources)
        {
            _accountBehavior = accountBehavior;
            _loginService = loginService;
            _sessionStore = sessionStore;
            _biometricsResources = biometricsResources;
        }

        public event EventHandler<BiometricSettingsEventType> OnUserEvent;

        public void SetUp()
        {
            var toggle = new ElementCheckBoxViewModel(new ElementLinksViewModel(null, _biometricsResources.HeaderText),
                isChecked: _loginService.GetBiometricStatus() == BiometricStatus.Enabled);
            toggle.CheckBoxStateChange += async (sender, on) =>
            {
                OnUserEvent?.Invoke(this, on ? BiometricSettingsEventType.OnToggleTapped : BiometricSettingsEventType.OffToggleTapped);
                // With no refresh token in the session store, switching on only raises the event
                // and enables nothing.
                if (on && _sessionStore.RefreshToken != null)
                    await _accountBehavior.EnableBiometrics(_sessionStore.RefreshToken);
                else if (!on)
                    await _accountBehavior.DisableBiometrics(true);
            };
            // The body fills the placeholder in SecurityOperationStrings.ToggleBiometricsBody with
            // _biometricsResources.Method. Assigning ElementSections raises PropertyChanged, so
            // the child view redraws.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("ToggleBiometrics",
                    toggle,
                    new ElementTextViewModel(string.Format(SecurityOperationStrings.ToggleBiometricsBody, _biometricsResources.Method), ElementTextStyle.Body))
            };
        }
    }
}
