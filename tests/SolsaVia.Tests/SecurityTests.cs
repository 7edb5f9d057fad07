using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Biometrics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.Services.Http;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 9 (fingerprint), 17-24, 83 and 86: signed-in security, logout, account deletion
    /// and developer mode on the host runner, from the program's start.</summary>
    [Collection(AppCollection.Name)]
    public class SecurityTests
    {
        readonly StringWriter _screen = new StringWriter();
        readonly StringWriter _serverLog = new StringWriter();

        /// <summary>Starts the app and signs in from the welcome screen; a first sign-in then offers
        /// fingerprint login, answered with the given button; the home screen's data-protection
        /// notice is confirmed.</summary>
        HostRunner SignIn(string username, string password, string fingerprint = "Not now")
        {
            var runner = HostRunner.Start(_screen, _serverLog);
            runner.Run("tap BtnSkip");
            runner.Run("tap logged_out_login_button");
            runner.Run("type Username " + username);
            runner.Run("type Password " + password);
            runner.Run("tap \"Log in\"");
            if (ScreenShowing(runner, "fingerprint login\"", "Verification code").Contains("Verification code"))
            {
                runner.Run("type \"Verification code\" " + LastCode());
                runner.Run("tap Submit");
                ScreenShowing(runner, "fingerprint login\"");
            }
            runner.Run($"tap \"{fingerprint}\"");
            runner.Run("dialog OK");
            return runner;
        }

        string LastCode() => Regex.Matches(_serverLog.ToString(), @"one-time code (\d{6})").Last().Groups[1].Value;

        string Top(HostRunner runner) => runner.Host.TopActivity.GetType().Name;

        string LastScreen() => _screen.ToString().Substring(_screen.ToString().LastIndexOf("\n== "));

        static T Get<T>() => AppContainerProxy.Instance.GetInstance<T>();

        /// <summary>Looks again, as a user would, until the screen shows the text (or the other):
        /// what the server's answer brings.</summary>
        string ScreenShowing(HostRunner runner, string text, string orText = null)
        {
            for (var look = 0; look < 60 && !LastScreen().Contains(text) && (orText == null || !LastScreen().Contains(orText)); look++)
                runner.Run("screen");
            return LastScreen();
        }

        void LogOutAndOpenLogin(HostRunner runner)
        {
            runner.Run("tap nav_hub_more");
            runner.Run("tap \"Log out\"");
            runner.Run("dialog Yes");
            Assert.Equal("AppLoggedOutView", Top(runner));
            runner.Run("tap logged_out_login_button");
        }

        [Fact]
        public void FirstSignInKeepsTheFingerprintChoiceAndTheNextSignInTakesAMatchingFinger()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login");
            using (runner.Server)
            {
                Assert.StartsWith("NavigationHubView", Top(runner));
                Assert.Equal(BiometricsLoginPreference.Accepted, Get<IBasicRepository<UserDecisions>>().Get<UserDecisions>().Result.BiometricsLoginPreference);

                LogOutAndOpenLogin(runner);
                Assert.Contains("[dialog] \"Log in with biometrics\"", LastScreen());
                runner.Run("fingerprint nomatch");
                Assert.Contains("[dialog] \"Log in with biometrics\"", LastScreen());
                runner.Run("fingerprint match");
                ScreenShowing(runner, "Set up later");

                Assert.Contains("POST /api/auth/refresh -> 200", _serverLog.ToString());
                Assert.True(Get<ISessionStore>().IsSignedIn);
                Assert.Equal("MfaActivationPromptView", Top(runner));
            }
        }

        [Fact]
        public void AFingerThatKeepsFailingLeavesThePasswordAndTurnsFingerprintLoginOff()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login");
            using (runner.Server)
            {
                LogOutAndOpenLogin(runner);
                runner.Run("fingerprint nomatch");
                runner.Run("dialog Use password");
                Assert.Equal("LoginView", Top(runner));
                Assert.Equal(BiometricStatus.Enabled, Get<IOAuthLoginService>().GetBiometricStatus());

                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                runner.Run("tap \"Set up later\"");
                LogOutAndOpenLogin(runner);
                for (var touch = 0; touch < 5; touch++)
                    runner.Run("fingerprint nomatch");
                Assert.Contains("Fingerprint login has been turned off", LastScreen());
                runner.Run("dialog OK");

                Assert.Equal(BiometricStatus.SetToAva, Get<IOAuthLoginService>().GetBiometricStatus());
                Assert.Equal("LoginView", Top(runner));
            }
        }

        [Fact]
        public void TurningTwoStepVerificationOnChecksTheNumberAndTheCodeThenSetsItOnTheServer()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!");
            using (runner.Server)
            {
                runner.Run("tap nav_hub_more");
                runner.Run("tap Security");
                runner.Run("tap \"Two-step verification\"");
                ScreenShowing(runner, "How it works");
                runner.Run("tap \"[ ]\"");
                Assert.Equal("MfaActivationSettingsStartView", Top(runner));
                runner.Run("type \"Mobile number\" 0123");
                runner.Run("tap Continue");
                Assert.Contains("Please enter a valid UK mobile number.", LastScreen());

                runner.Run("type \"Mobile number\" 07700 900456");
                runner.Run("tap Continue");
                ScreenShowing(runner, "Enter your verification code");
                runner.Run("type \"Verification code\" 000000");
                runner.Run("tap Submit");
                Assert.Contains("This code is not right. You have 2 attempts left.", ScreenShowing(runner, "attempts left"));
                runner.Run("type \"Verification code\" " + LastCode());
                runner.Run("tap Submit");
                Assert.Contains("Two-step verification is on", ScreenShowing(runner, "Done"));
                runner.Run("tap Done");

                Assert.Contains("two-step verification of alice.morgan is now Active on 07700900456", _serverLog.ToString());
                Assert.Equal("MfaSettingsView", Top(runner));
                Assert.Contains("Codes are sent to ********456", ScreenShowing(runner, "How it works"));
            }
        }

        [Fact]
        public void SigningInAgainWithTwoStepVerificationOffOffersItAndSetUpLaterReachesTheHub()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!");
            using (runner.Server)
            {
                LogOutAndOpenLogin(runner);
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                Assert.Equal("MfaActivationPromptView", Top(runner));
                runner.Run("tap Continue");
                Assert.Equal("MfaActivationStartView", Top(runner));
                runner.Run("back");
                runner.Run("tap \"Set up later\"");
                Assert.StartsWith("NavigationHubView", Top(runner));
            }
        }

        [Fact]
        public void TwoStepSettingsOfferACallToChangeTheNumberAndTurnItOffWithACode()
        {
            var runner = SignIn("ben.okafor", "Pension4Ben!");
            using (runner.Server)
            {
                runner.Run("tap nav_hub_more");
                runner.Run("tap Security");
                runner.Run("tap \"Two-step verification\"");
                Assert.Contains("Codes are sent to ********123", ScreenShowing(runner, "How it works"));
                runner.Run("tap Change");
                runner.Run("tap \"0345 030 6909\"");
                Assert.Contains(runner.Host.ExternalIntents, i => i.DataString == "tel:03450306909");
                runner.Run("back");

                ScreenShowing(runner, "How it works");
                runner.Run("tap \"[x]\"");
                runner.Run("tap Continue");
                ScreenShowing(runner, "Enter your verification code");
                runner.Run("type \"Verification code\" 12");
                runner.Run("tap Submit");
                Assert.Contains("Please enter a valid 6-digit code.", LastScreen());
                runner.Run("type \"Verification code\" " + LastCode());
                runner.Run("tap Submit");
                Assert.Contains("Two-step verification has been turned off.", ScreenShowing(runner, "Done"));
                runner.Run("tap Done");

                Assert.Contains("two-step verification of ben.okafor is now Skipped", _serverLog.ToString());
                Assert.Contains("CheckBox  \"[ ]", ScreenShowing(runner, "How it works"));
            }
        }

        [Fact]
        public void SecuritySettingsKeepTheFingerprintSwitchAndOpenTheSignedInWebPages()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!");
            using (runner.Server)
            {
                runner.Run("tap nav_hub_more");
                runner.Run("tap Security");
                runner.Run("tap Fingerprint");
                runner.Run("tap \"[ ]\"");
                runner.Run("back");
                runner.Run("tap Fingerprint");
                Assert.Contains("CheckBox  \"[x]", LastScreen());
                Assert.Equal(Get<ISessionStore>().RefreshToken, Get<IOAuthLoginService>().BiometricRefreshToken);
                runner.Run("back");

                runner.Run("tap \"Change username\"");
                runner.Run("back");
                runner.Run("tap \"Change password\"");
                Assert.Matches("web view loads: http://127.0.0.1:5180/web/my-account/change-username\\?sso=", _screen.ToString());
                Assert.Matches("web view loads: http://127.0.0.1:5180/web/my-account/change-password\\?sso=", _screen.ToString());
            }
        }

        [Fact]
        public void RemovingThisDeviceDeregistersItWipesTheAppAndReturnsToOnboarding()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login");
            using (runner.Server)
            {
                runner.Run("tap nav_hub_more");
                runner.Run("tap Security");
                runner.Run("tap \"Manage devices\"");
                Assert.Contains("\"This device\"", ScreenShowing(runner, "Remove this device"));
                Assert.Contains("\"Alice's tablet\"", LastScreen());
                runner.Run("tap \"Remove this device\"");
                runner.Run("dialog Cancel");
                Assert.Equal("DeviceManagementView", Top(runner));
                runner.Run("tap \"Remove this device\"");
                runner.Run("dialog OK");

                Assert.Matches("DELETE /api/devices/\\w+ -> 204", _serverLog.ToString());
                Assert.Equal("AppCarouselView", Top(runner));
                Assert.Null(Get<IOAuthLoginService>().BiometricRefreshToken);
                Assert.False(Get<IBasicRepository<Customer>>().DoesExist<Customer>().Result);
            }
        }

        [Fact]
        public void LogoutShowsTheLoggedOutScreenClearsTheSessionAndSigningInAgainWorks()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!");
            using (runner.Server)
            {
                LogOutAndOpenLogin(runner);
                Assert.Contains("POST /api/auth/signout -> 204", _serverLog.ToString());
                Assert.False(Get<ISessionStore>().IsSignedIn);
                Assert.False(Get<IBasicRepository<Customer>>().DoesExist<Customer>().Result);
                Assert.False(Get<ISessionDataStore>().Get().ContainsKey("userMDM"));

                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                runner.Run("tap \"Set up later\"");
                Assert.StartsWith("NavigationHubView", Top(runner));
                Assert.True(Get<IBasicRepository<Customer>>().DoesExist<Customer>().Result);
            }
        }

        [Fact]
        public void InactivityOnTheDevicesClockLogsOutToLoginWithTheMessageAndEachScreenRestartsIt()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!");
            using (runner.Server)
            {
                runner.Run("wait 9m");
                runner.Run("tap nav_hub_more");
                runner.Run("wait 9m");
                Assert.StartsWith("NavigationHubView", Top(runner));
                runner.Run("wait 2m");

                Assert.Equal("LoginView", Top(runner));
                Assert.Contains("logged out because you were inactive", LastScreen());
                Assert.False(Get<ISessionStore>().IsSignedIn);
            }
        }

        [Fact]
        public void DeletingTheAccountNeedsItsPasswordAndThenNeitherThePasswordNorTheFingerprintSignsIn()
        {
            var runner = SignIn("alice.morgan", "Solsa2026!", "Turn on fingerprint login");
            using (runner.Server)
            {
                runner.Run("tap nav_hub_more");
                runner.Run("tap \"Delete account\"");
                runner.Run("tap \"Delete my account\"");
                runner.Run("tap \"Delete account\"");
                Assert.Contains("Please enter your password.", LastScreen());
                runner.Run("type Password wrong-one");
                runner.Run("tap \"Delete account\"");
                Assert.Contains("The password is not right.", ScreenShowing(runner, "not right"));
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Delete account\"");
                ScreenShowing(runner, "has been deleted");
                Assert.Equal("DeleteAccountSuccessView", Top(runner));
                Assert.Contains("online account alice.morgan deleted", _serverLog.ToString());

                runner.Run("tap Done");
                runner.Run("back");
                LogOutAndOpenLogin(runner);
                runner.Run("fingerprint match");
                Assert.Contains("Your biometric settings have changed", ScreenShowing(runner, "biometric settings"));
                Assert.Equal(BiometricStatus.SetToAva, Get<IOAuthLoginService>().GetBiometricStatus());
                runner.Run("dialog OK");
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                Assert.Contains("Your username or password is incorrect", ScreenShowing(runner, "incorrect"));
            }
        }

        [Fact]
        public void DeveloperModeSwitchesAFeatureToggleFromTheLoginToolbarAndOpensTheMoreMenu()
        {
            var runner = HostRunner.Start(_screen, _serverLog);
            using (runner.Server)
            {
                runner.Run("tap BtnSkip");
                runner.Run("tap logged_out_login_button");
                runner.Run("menu \"Change Feature Toggles\"");
                runner.Run("tap \"[x] DeleteAccountEnabled\"");
                Assert.Contains("DeleteAccountEnabled is now off", LastScreen());
                runner.Run("dialog OK");
                runner.Run("back");
                runner.Run("type Username alice.morgan");
                runner.Run("type Password Solsa2026!");
                runner.Run("tap \"Log in\"");
                Support.Waits.PastSignInPrompts(runner);
                runner.Run("dialog OK");
                runner.Run("tap nav_hub_more");
                Assert.DoesNotContain("\"Delete account\"", LastScreen());

                runner.Run("tap \"Developer mode\"");
                Assert.Contains("title: \"Dev Mode\"", LastScreen());
                Assert.Contains("Button  \"MyDrive\"", LastScreen());
            }
        }
    }
}
