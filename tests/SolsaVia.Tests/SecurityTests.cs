/*
 * Exercises signed-in security on the host: fingerprint login and its failures, two-step
 * verification on and off, device removal, logout, inactivity, account deletion and the developer
 * feature toggles. Most tests start from SignIn, which drives the login form and the first-sign-in
 * prompts. They then act through text commands and read state back with Get, which resolves the
 * app's own container instances, such as the session store, the login service and the
 * repositories. LogOutAndOpenLogin gives tests that sign in a second time a shared route back to
 * the login form. Assertions combine the top view, the printed screen and the server's log.
 */
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.Services.Http;
using SolsaVia.Tests.Support;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Signed-in security, logout, account deletion
    /// and developer mode on the host runner, from the program's start.</summary>
    [Collection(AppCollection.Name)]
    public class SecurityTests
    {
        /// <summary>Starts the app and signs in from the welcome screen; a first sign-in then offers
        /// fingerprint login, answered with the given button; the home screen's data-protection
        /// notice is confirmed.</summary>
        static Session SignIn(string username, string password, string fingerprint = "Not now")
        {
            // AtLogin leaves the session on the login form, and Until waits for the fingerprint
            // offer's text so the button tap is not sent before the prompt exists.
            var app = Session.AtLogin();
            app.LogIn(username, password);
            app.Until("fingerprint login\"");
            // The default Not now leaves fingerprint login off. Passing Turn on fingerprint login
            // stores an accepted preference that later sign-ins act on. The trailing dialog OK
            // closes the data-protection notice.
            app.Run($"tap \"{fingerprint}\"", "dialog OK");
            return app;
        }

        /// <summary>
        /// Resolves from the container the app itself uses, so tests read the same session,
        /// repository and login-service state the screens changed.
        /// </summary>
        static T Get<T>() => AppContainerProxy.Instance.GetInstance<T>();

        static void LogOutAndOpenLogin(Session app)
        {
            // Logging out asks for confirmation, answered Yes. The logged-out screen is checked
            // before its login button is tapped, so a failed logout stops the test here.
            app.Run("tap nav_hub_more", "tap \"Log out\"", "dialog Yes");
            Assert.Equal("AppLoggedOutView", app.Top);
            app.Run("tap logged_out_login_button");
        }

        [Fact]
        public void FirstSignInKeepsTheFingerprintChoiceAndTheNextSignInTakesAMatchingFinger()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login"))
            {
                Assert.StartsWith("NavigationHubView", app.Top);
                // The choice is kept in the UserDecisions record; Result blocks on the
                // repository's task.
                Assert.Equal(BiometricsLoginPreference.Accepted, Get<IBasicRepository<UserDecisions>>().Get<UserDecisions>().Result.BiometricsLoginPreference);

                LogOutAndOpenLogin(app);
                // After logout the login form opens the biometric dialog at once, and a touch that
                // does not match leaves it open.
                Assert.Contains("[dialog] \"Log in with biometrics\"", app.Shown);
                Assert.Contains("[dialog] \"Log in with biometrics\"", app.Run("fingerprint nomatch"));
                // RunUntil repeats the matching touch until the Set up later text of the two-step
                // offer appears.
                app.RunUntil("fingerprint match", "Set up later");

                // A fingerprint sign-in goes through the refresh endpoint with the stored token
                // instead of the password. With two-step off, it lands on the activation offer.
                Assert.Contains("POST /api/auth/refresh -> 200", app.ServerLog);
                Assert.True(Get<ISessionStore>().IsSignedIn);
                Assert.Equal("MfaActivationPromptView", app.Top);
            }
        }

        [Fact]
        public void AFingerThatKeepsFailingLeavesThePasswordAndTurnsFingerprintLoginOff()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login"))
            {
                LogOutAndOpenLogin(app);
                // One failed touch followed by Use password falls back to the form but leaves
                // fingerprint login Enabled.
                app.Run("fingerprint nomatch", "dialog Use password");
                Assert.Equal("LoginView", app.Top);
                Assert.Equal(BiometricStatus.Enabled, Get<IOAuthLoginService>().GetBiometricStatus());

                // A password sign-in with two-step off shows the activation offer first; Set up
                // later skips it so the next logout starts from the hub.
                app.Run("type Password Solsa2026!", "tap \"Log in\"", "tap \"Set up later\"");
                LogOutAndOpenLogin(app);
                // Five touches in a row that do not match are enough to turn fingerprint login
                // off; the status then reads SetToAva and the form stays on LoginView.
                for (var touch = 0; touch < 5; touch++)
                    app.Run("fingerprint nomatch");
                Assert.Contains("Fingerprint login has been turned off", app.Shown);
                app.Run("dialog OK");

                Assert.Equal(BiometricStatus.SetToAva, Get<IOAuthLoginService>().GetBiometricStatus());
                Assert.Equal("LoginView", app.Top);
            }
        }

        [Fact]
        public void TurningTwoStepVerificationOnChecksTheNumberAndTheCodeThenSetsItOnTheServer()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!"))
            {
                app.Run("tap nav_hub_more", "tap Security", "tap \"Two-step verification\"");
                app.Until("How it works");
                // The two-step switch prints as an unticked box and is tapped by that text.
                app.Run("tap \"[ ]\"");
                Assert.Equal("MfaActivationSettingsStartView", app.Top);
                // 0123 is refused as a UK mobile number before any code is sent.
                Assert.Contains("Please enter a valid UK mobile number.", app.Run("type \"Mobile number\" 0123", "tap Continue"));

                app.Run("type \"Mobile number\" 07700 900456", "tap Continue");
                app.Until("Enter your verification code");
                // A wrong code costs one attempt, and the message counts what is left: 2 after the
                // first miss.
                app.Run("type \"Verification code\" 000000", "tap Submit");
                Assert.Contains("This code is not right. You have 2 attempts left.", app.Until("attempts left"));
                // LastCode reads the code issued for this step, so the right code is typed without
                // the test knowing it in advance.
                app.Run("type \"Verification code\" " + app.LastCode, "tap Submit");
                Assert.Contains("Two-step verification is on", app.Until("Done"));
                app.Run("tap Done");

                // The number typed as 07700 900456 is stored by the server without its space. The
                // settings page then shows it masked to its last three digits, ********456.
                Assert.Contains("two-step verification of alice.morgan is now Active on 07700900456", app.ServerLog);
                Assert.Equal("MfaSettingsView", app.Top);
                Assert.Contains("Codes are sent to ********456", app.Until("How it works"));
            }
        }

        [Fact]
        public void SigningInAgainWithTwoStepVerificationOffOffersItAndSetUpLaterReachesTheHub()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!"))
            {
                LogOutAndOpenLogin(app);
                app.Run("type Password Solsa2026!", "tap \"Log in\"");
                // Signing in again with two-step still off shows the activation offer on this
                // second sign-in too.
                Assert.Equal("MfaActivationPromptView", app.Top);
                app.Run("tap Continue");
                Assert.Equal("MfaActivationStartView", app.Top);
                // Back from the start screen returns to the offer, whose Set up later reaches the
                // hub without turning the feature on.
                app.Run("back", "tap \"Set up later\"");
                Assert.StartsWith("NavigationHubView", app.Top);
            }
        }

        [Fact]
        public void TwoStepSettingsOfferACallToChangeTheNumberAndTurnItOffWithACode()
        {
            // This user already has two-step on, so the settings page opens ticked with a masked
            // number ending 123.
            using (var app = SignIn("ben.okafor", "Pension4Ben!"))
            {
                app.Run("tap nav_hub_more", "tap Security", "tap \"Two-step verification\"");
                Assert.Contains("Codes are sent to ********123", app.Until("How it works"));
                app.Run("tap Change", "tap \"0345 030 6909\"");
                // Changing the number is done by phone rather than in the app; the tel intent is
                // found among those the host recorded.
                Assert.Contains(app.Runner.Host.ExternalIntents, i => i.DataString == "tel:03450306909");
                app.Run("back");

                app.Until("How it works");
                app.Run("tap \"[x]\"", "tap Continue");
                app.Until("Enter your verification code");
                // Two digits are refused by the app as not a 6-digit code.
                Assert.Contains("Please enter a valid 6-digit code.", app.Run("type \"Verification code\" 12", "tap Submit"));
                app.Run("type \"Verification code\" " + app.LastCode, "tap Submit");
                Assert.Contains("Two-step verification has been turned off.", app.Until("Done"));
                app.Run("tap Done");

                // Turning it off is stored on the server as Skipped, and the box reads unticked
                // once the page shows again.
                Assert.Contains("two-step verification of ben.okafor is now Skipped", app.ServerLog);
                Assert.Contains("CheckBox  \"[ ]", app.Until("How it works"));
            }
        }

        [Fact]
        public void SecuritySettingsKeepTheFingerprintSwitchAndOpenTheSignedInWebPages()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!"))
            {
                // Ticking the fingerprint box, leaving, and reopening the page shows it still
                // ticked, so the switch is saved rather than held only on screen.
                Assert.Contains("CheckBox  \"[x]", app.Run("tap nav_hub_more", "tap Security", "tap Fingerprint", "tap \"[ ]\"", "back", "tap Fingerprint"));
                // Switching it on stores the session's current refresh token as the biometric one.
                Assert.Equal(Get<ISessionStore>().RefreshToken, Get<IOAuthLoginService>().BiometricRefreshToken);
                app.Run("back");

                // Printed holds all output so far, so both web page loads are checked after the
                // second tap.
                app.Run("tap \"Change username\"", "back", "tap \"Change password\"");
                Assert.Matches("web view loads: http://127.0.0.1:5180/web/my-account/change-username\\?sso=", app.Printed);
                Assert.Matches("web view loads: http://127.0.0.1:5180/web/my-account/change-password\\?sso=", app.Printed);
            }
        }

        [Fact]
        public void RemovingThisDeviceDeregistersItWipesTheAppAndReturnsToOnboarding()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login"))
            {
                app.Run("tap nav_hub_more", "tap Security", "tap \"Manage devices\"");
                // The device list marks the current device and also shows another device
                // registered on the server.
                Assert.Contains("\"This device\"", app.Until("Remove this device"));
                Assert.Contains("\"Alice's tablet\"", app.Shown);
                // Cancel on the confirmation keeps the list open; only OK goes on to remove the
                // device.
                app.Run("tap \"Remove this device\"", "dialog Cancel");
                Assert.Equal("DeviceManagementView", app.Top);
                app.Run("tap \"Remove this device\"", "dialog OK");

                // Removing the current device deletes it on the server, returns the app to the
                // onboarding carousel, drops the biometric token and removes the stored customer.
                Assert.Matches("DELETE /api/devices/\\w+ -> 204", app.ServerLog);
                Assert.Equal("AppCarouselView", app.Top);
                Assert.Null(Get<IOAuthLoginService>().BiometricRefreshToken);
                Assert.False(Get<IBasicRepository<Customer>>().DoesExist<Customer>().Result);
            }
        }

        [Fact]
        public void LogoutShowsTheLoggedOutScreenClearsTheSessionAndSigningInAgainWorks()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!"))
            {
                LogOutAndOpenLogin(app);
                // Logout tells the server, ends the session, deletes the stored customer and
                // removes the userMDM entry from the session data store.
                Assert.Contains("POST /api/auth/signout -> 204", app.ServerLog);
                Assert.False(Get<ISessionStore>().IsSignedIn);
                Assert.False(Get<IBasicRepository<Customer>>().DoesExist<Customer>().Result);
                Assert.False(Get<ISessionDataStore>().Get().ContainsKey("userMDM"));

                // A password sign-in straight after logout works and stores the customer again.
                app.Run("type Password Solsa2026!", "tap \"Log in\"", "tap \"Set up later\"");
                Assert.StartsWith("NavigationHubView", app.Top);
                Assert.True(Get<IBasicRepository<Customer>>().DoesExist<Customer>().Result);
            }
        }

        [Fact]
        public void InactivityOnTheDevicesClockLogsOutToLoginWithTheMessageAndEachScreenRestartsIt()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!"))
            {
                // The wait commands move the clock. After 9 minutes, a tap and another 9, the hub
                // is still up, so the tap restarted the timer. 2 more minutes, 11 since the tap,
                // log out, which puts the limit between 9 and 11 minutes.
                app.Run("wait 9m", "tap nav_hub_more", "wait 9m");
                Assert.StartsWith("NavigationHubView", app.Top);
                app.Run("wait 2m");

                Assert.Equal("LoginView", app.Top);
                Assert.Contains("logged out because you were inactive", app.Shown);
                Assert.False(Get<ISessionStore>().IsSignedIn);
            }
        }

        [Fact]
        public void DeletingTheAccountNeedsItsPasswordAndThenNeitherThePasswordNorTheFingerprintSignsIn()
        {
            using (var app = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login"))
            {
                // With the password field empty, the delete button only shows a prompt. A wrong
                // password is refused with a message that Until waits for.
                Assert.Contains("Please enter your password.", app.Run("tap nav_hub_more", "tap \"Delete account\"", "tap \"Delete my account\"", "tap \"Delete account\""));
                app.Run("type Password wrong-one", "tap \"Delete account\"");
                Assert.Contains("The password is not right.", app.Until("not right"));
                app.Run("type Password Solsa2026!", "tap \"Delete account\"");
                app.Until("has been deleted");
                Assert.Equal("DeleteAccountSuccessView", app.Top);
                // The server logs the deletion by the time the success screen is up.
                Assert.Contains("online account alice.morgan deleted", app.ServerLog);

                // Home may introduce MyDrive on the way back: a user closes it first.
                if (app.Run("tap Done", "back").Contains("view_my_drive_introduction_button_not_now"))
                    app.Run("tap view_my_drive_introduction_button_not_now");
                // The app is still signed in after the deletion, so the test logs out itself
                // before trying both sign-in routes.
                LogOutAndOpenLogin(app);
                // A matching finger now reports changed biometric settings and sets the status to
                // SetToAva, and the password is then rejected as incorrect.
                app.Run("fingerprint match");
                Assert.Contains("Your biometric settings have changed", app.Until("biometric settings"));
                Assert.Equal(BiometricStatus.SetToAva, Get<IOAuthLoginService>().GetBiometricStatus());
                app.Run("dialog OK", "type Password Solsa2026!", "tap \"Log in\"");
                Assert.Contains("Your username or password is incorrect", app.Until("incorrect"));
            }
        }

        [Fact]
        public void DeveloperModeSwitchesAFeatureToggleFromTheLoginToolbarAndOpensTheMoreMenu()
        {
            // A fresh Session starts at the carousel with nobody signed in; BtnSkip passes it.
            using (var app = new Session())
            {
                // The login toolbar's menu lists feature toggles as check boxes, and unticking
                // DeleteAccountEnabled is confirmed by the printed message.
                Assert.Contains("DeleteAccountEnabled is now off", app.Run("tap BtnSkip", "tap logged_out_login_button", "menu \"Change Feature Toggles\"", "tap \"[x] DeleteAccountEnabled\""));
                app.Run("dialog OK", "back", "type Username alice.morgan", "type Password Solsa2026!", "tap \"Log in\"");
                // Past the sign-in prompts, the data-protection notice is closed, and the More
                // menu no longer offers Delete account.
                Waits.PastSignInPrompts(app.Runner);
                Assert.DoesNotContain("\"Delete account\"", app.Run("dialog OK", "tap nav_hub_more"));

                // The developer mode entry in More opens a screen titled Dev Mode, whose printed
                // buttons are checked next.
                Assert.Contains("title: \"Dev Mode\"", app.Run("tap \"Developer mode\""));
                Assert.Contains("Button  \"MyDrive\"", app.Shown);
            }
        }
    }
}
