using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Bellalin.Mobile.Application.Support.Injection.Container;
using SolsaVia.Core.Models;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>Jobs 8, 11 to 16, 25 and 26: registering and getting back into an account on the
    /// host runner against the backend stand-in, as a user does from a first start.</summary>
    [Collection(AppCollection.Name)]
    public class AccountJourneyTests
    {
        readonly StringWriter _screen = new StringWriter();
        readonly StringWriter _serverLog = new StringWriter();
        HostRunner _runner;

        /// <summary>Starts the app and runs the commands from the welcome screen.</summary>
        HostRunner Start(params string[] commands)
        {
            _runner = HostRunner.Start(_screen, _serverLog);
            Run("tap BtnSkip");
            Run(commands);
            return _runner;
        }

        void Run(params string[] commands)
        {
            foreach (var command in commands)
                _runner.Run(command);
        }

        string Top => _runner.Host.TopActivity.GetType().Name;

        /// <summary>The screen printed after the last command.</summary>
        string Shown => _screen.ToString().Substring(_screen.ToString().LastIndexOf("\n> ", StringComparison.Ordinal));

        string Logged(string pattern) => Regex.Matches(_serverLog.ToString(), pattern).Last().Groups[1].Value;

        void SignIn(string username, string password) =>
            Run("tap logged_out_login_button", "type Username " + username, "type Password " + password, "tap \"Log in\"");

        [Fact]
        public void FastTrackRegistrationRefusesAnExpiredCodeAndAWrongDateOfBirthThenTheNewAccountSignsIn()
        {
            using (Start("tap btn_register", "type \"Activation code\" ACT-OLD1-0000", "tap Continue").Server)
            {
                Assert.Contains("This code has expired.", Shown);
                Run("type \"Activation code\" ACT-7Q4M-2K9P", "tap Continue", "type \"Date of birth\" 03/12/1990",
                    "type \"Enter your email address\" priya.shah@example.com", "type \"Confirm your email address\" priya.shah@example.com",
                    "type \"Create a username\" priya.shah", "type \"Create a secure password\" Travel2026", "type \"Confirm password\" Travel2026", "tap Continue");
                Assert.Equal("CreateAccountView", Top);
                Assert.Contains("The date of birth doesn't match our records.", Shown);

                Run("type \"Date of birth\" 02/12/1990", "tap Continue", "type Username priya.shah", "tap \"Log in\"");
                Support.Waits.PastSignInPrompts(_runner);
                Assert.StartsWith("NavigationHubView", Top);
                Assert.Contains("registered priya.shah (priya.shah@example.com) holding TR-55900044", _serverLog.ToString());
            }
        }

        [Fact]
        public void SelfRegistrationShowsAWrongPostcodeAndAnUnknownPolicyThenTheAccountSignsInWithItsEmail()
        {
            using (Start("tap btn_register", "tap \"I don't have an activation code\"", "type \"Enter your email address\" david.price@example.com",
                "type \"Create a secure password\" Edinburgh79", "type \"Confirm password\" Edinburgh79", "tap Continue").Server)
            {
                Assert.Contains("Please tick the box", Shown);
                Run("dialog OK", "tap \"By continuing you agree to our terms of use and confirm you have read our privacy policy.\"", "tap Continue",
                    "type \"First name\" David", "type \"Last name\" Price", "type \"Date of birth\" 30/01/1979", "type Postcode 12345", "tap Continue");
                Assert.Contains("Please enter a valid UK postcode.", Shown);

                Run("type Postcode EH1 2NG", "tap Continue", "type \"Policy number\" HM-99999999", "tap Register");
                Assert.Equal("RegistrationFindYourPolicyView", Top);
                Assert.Contains("Please enter a valid policy number.", Shown);

                Run("dialog OK", "type \"Policy number\" HM-30099001", "tap Register", "type Username david.price@example.com", "tap \"Log in\"");
                Support.Waits.PastSignInPrompts(_runner);
                Assert.StartsWith("NavigationHubView", Top);
            }
        }

        [Fact]
        public void ResetLinkOfATwoStepAccountAsksForTheSmsCodeThenOnlyTheNewPasswordSignsIn()
        {
            using (Start("tap logged_out_login_button", "tap \"Forgotten your username or password?\"", "type Username ben.okafor",
                "type \"Date of birth\" 09/10/1971", "tap Continue").Server)
            {
                Assert.Equal("PasswordRecoveryEmailView", Top);
                // A link of the reset page without a reset's token is the site's: the browser opens it.
                Run("open https://www.insurer.example/access/preactivation.do?activationCode=none");
                Assert.Contains("-> external intent: android.intent.action.VIEW https://www.insurer.example/access/preactivation.do?activationCode=none", Shown);

                Run("open " + Logged(@"password reset e-mail for ben\.okafor .* link (\S+)"), "type \"Verification code\" 000000", "tap Submit");
                Assert.Equal("MfaPasswordResetVerifyView", Top);
                Assert.Contains("You have 2 attempts left.", Shown);

                Run("type \"Verification code\" " + Logged(@"one-time code (\d{6}) for ben\.okafor \(mfa-factor\)"), "tap Submit",
                    "type \"New password\" Pension2027", "type \"Confirm new password\" Pension2027", "tap \"Reset my password\"",
                    "type Username ben.okafor", "type Password Pension4Ben!", "tap \"Log in\"");
                Assert.Contains("username or password is incorrect", Shown);

                Run("dialog OK", "type Password Pension2027", "tap \"Log in\"");
                Assert.Equal("MfaVerifyLoginView", Top);
            }
        }

        [Fact]
        public void FiveWrongPasswordsLockTheAccountUntilThePasswordIsResetAndACustomerWithoutPoliciesIsToldSo()
        {
            using (Start().Server)
            {
                SignIn("chloe.new", "wrong1");
                foreach (var attempt in Enumerable.Range(2, 4))
                    Run("dialog OK", "type Password wrong" + attempt, "tap \"Log in\"");
                Assert.Equal("AccountLockedPasswordResetPromptView", Top);

                Run("tap \"Reset my password\"", "type Username chloe.new", "type \"Date of birth\" 21/07/1995", "tap Continue");
                Run("open " + Logged(@"password reset e-mail for chloe\.new .* link (\S+)"));
                Assert.Equal("PasswordRecoveryResetView", Top);

                Run("type \"New password\" Chloe2026", "type \"Confirm new password\" Chloe2026", "tap \"Reset my password\"",
                    "type Username chloe.new", "tap \"Log in\"", "tap no_policies_contact_us_button", "dialog Call");
                Assert.Equal("AppNoPoliciesView", Top);
                Assert.Contains("-> external intent: android.intent.action.VIEW tel:03450306900", Shown);
            }
        }

        [Fact]
        public void ThreeResetRequestsWithAWrongDateOfBirthLockTheAccountForACallOnly()
        {
            using (Start("tap logged_out_login_button", "tap \"Forgotten your username or password?\"", "type Username alice.morgan").Server)
            {
                foreach (var day in new[] { "01", "02" })
                {
                    Run("type \"Date of birth\" " + day + "/01/1990", "tap Continue");
                    Assert.Contains("do not match our records", Shown);
                    Run("dialog OK");
                }
                Run("type \"Date of birth\" 03/01/1990", "tap Continue");
                Assert.Equal("AccountLockedView", Top);
                Run("tap imageButtonLogout", "type Username alice.morgan", "type Password Solsa2026!", "tap \"Log in\"");
                Assert.Equal("AccountLockedPasswordResetPromptView", Top);
            }
        }

        [Fact]
        public void ForgottenUsernameIsEmailedAndPrefillsLoginAfterAWrongDateOfBirth()
        {
            using (Start("tap logged_out_login_button", "tap \"Forgotten your username or password?\"", "tap \"Forgotten your username?\"",
                "type \"Email address\" alice.morgan@example.co.uk", "type \"Date of birth\" 18/03/1984", "tap \"Send my username\"").Server)
            {
                Assert.Contains("We could not find an account with those details.", Shown);
                Run("dialog OK", "type \"Date of birth\" 17/03/1984", "tap \"Send my username\"");
                Assert.Contains("We've emailed your username to you.", Shown);
                Assert.Contains("username reminder e-mailed to alice.morgan@example.co.uk: alice.morgan", _serverLog.ToString());

                Run("tap \"Log in\"");
                Assert.Contains("EditText  \"alice.morgan\"", Shown);
            }
        }

        [Fact]
        public void TermsAndPrivacyNoticeShowTheirBundledPagesFromLoginAndMoreAndAPhoneLinkIsACall()
        {
            using (Start("tap logged_out_login_button", "tap \"Terms of use\"").Server)
            {
                Assert.Contains("page  \"Terms of use These terms apply", Shown);
                Run("tap \"0345 030 6901\"");
                Assert.Contains("-> external intent: android.intent.action.DIAL tel:03450306901", Shown);
                Run("tap \"privacy notice\"");
                Assert.Equal("PrivacyNoticeView", Top);
                Assert.Contains("page  \"Privacy notice We use the details", Shown);

                Run("back", "back", "type Username alice.morgan", "type Password Solsa2026!", "tap \"Log in\"");
                Support.Waits.PastSignInPrompts(_runner);
                Run("tap nav_hub_more", "tap \"Terms of use\"");
                Assert.Equal("TermsOfUseView", Top);
                Run("tap website");
                Assert.Contains("-> web view loads: https://www.insurer.example/legal/privacy-policy.html", Shown);
            }
        }

        [Fact]
        public void BlockedDetailsShowTheSecurityBlockAndATwoStepSignInWithoutItsSupportAsksForAnUpdate()
        {
            using (Start("tap btn_register", "tap \"I don't have an activation code\"", "type \"Enter your email address\" flagged.applicant@example.com",
                "type \"Create a secure password\" Blocked2026", "type \"Confirm password\" Blocked2026",
                "tap \"By continuing you agree to our terms of use and confirm you have read our privacy policy.\"", "tap Continue").Server)
            {
                Assert.Equal("PortcullisDetectedDetailView", Top);

                // The code sends a two-step sign-in to the update notice while the app's toggle for
                // two-step verification is off.
                AppContainerProxy.Instance.GetInstance<AppConfiguration>().FeatureToggles.MfaVerificationEnabled = false;
                Run("back", "back", "back");
                SignIn("ben.okafor", "Pension4Ben!");
                Assert.Equal("AppUpdateRequiredView", Top);
                Run("tap \"Update now\"");
                Assert.Contains("-> external intent: android.intent.action.VIEW market://details?id=", Shown);
            }
        }
    }
}
